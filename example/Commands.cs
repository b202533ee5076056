// The host commands: what a player's taps, swipes, finger and keys deliver to the engine, and what
// the screen shows (look) and what PlayerPrefs holds (prefs).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
	public static void Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "click":
				Click(w[1], w.Length > 2 ? w[2] : "OnClick", w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				break;
			case "center":
				Center(w[1], w[2]);
				break;
			case "touch":
				Host.Touch(Number(w[1]), Number(w[2]));
				break;
			case "release":
				Host.Release();
				break;
			case "key":
				Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				break;
			case "focus":
				Host.Focus();
				break;
			case "pause":
				Host.Pause();
				break;
			case "wait":
				Host.Step(Number(w[1]));
				break;
			case "look":
				Console.Write(Look());
				break;
			case "prefs":
				foreach (var p in Host.Prefs) Console.WriteLine("  " + p.Key + " = " + Convert.ToString(p.Value).Replace('\u001f', '|'));
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Sends the method to the active object of that name, as a tapped button does; one frame runs.</summary>
	public static void Click(string name, string method = "OnClick", string argument = null)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		else go.SendMessage(method, argument);
		Host.Frame();
	}

	/// <summary>The carousel settles on that child, as a swipe leaves it; one frame runs.</summary>
	public static void Center(string carousel, string child)
	{
		GameObject go = GameObject.Find(carousel);
		Transform target = go == null ? null : go.transform.Find(child);
		if (target == null) Console.WriteLine("no carousel " + carousel + " with " + child);
		else go.GetComponent<UICenterOnChild>().CenterOn(target);
		Host.Frame();
	}

	/// <summary>Active, not scaled to nothing, and in a carousel only the item it has settled on.</summary>
	static bool Visible(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			UICenterOnChild carousel = t.parent == null ? null : t.parent.GetComponent<UICenterOnChild>();
			if (t.localScale == Vector3.zero || (carousel != null && carousel.centeredObject != t.gameObject)) return false;
		}
		return go.activeInHierarchy;
	}

	static string Name(Component c) { return c.transform.parent == null ? c.name : c.transform.parent.name + "/" + c.name; }

	static bool Showing(GameObject go)
	{
		PanelControl panel = go.GetComponent<PanelControl>();
		return Visible(go) && (panel == null || panel.elements.Any(e => e.gameObject.activeInHierarchy));
	}

	/// <summary>The panels showing, the text of every label, the name of every sprite and particle
	/// effect in view, and each ball and the gloves with their screen position in pixels.</summary>
	public static string Look()
	{
		GameObject[] all = Host.Objects.Where(Visible).ToArray();
		var text = new System.Text.StringBuilder();
		text.AppendLine("Showing: " + string.Join(", ", Scenes.screens.Where(Showing).Select(s => s.name)));
		foreach (UILabel label in all.Select(g => g.GetComponent<UILabel>()).Where(l => l != null && l.alpha > 0 && l.text != ""))
		{
			text.AppendLine("  label " + Name(label) + ": " + label.text);
		}
		foreach (UISprite sprite in all.Select(g => g.GetComponent<UISprite>()).Where(s => s != null && s.alpha > 0 && s.spriteName != ""))
		{
			text.AppendLine("  sprite " + Name(sprite) + ": " + sprite.spriteName);
		}
		foreach (ParticleSystem particle in all.Select(g => g.GetComponent<ParticleSystem>()).Where(p => p != null))
		{
			text.AppendLine("  particle " + Name(particle));
		}
		foreach (GameObject go in all.Where(g => g.GetComponent<Soccer>() != null || g.CompareTag("Gloves")))
		{
			Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
			text.AppendLine(string.Format("  {0} {1} at ({2:F0}, {3:F0})", go.CompareTag("Gloves") ? "gloves" : "ball", go.name, p.x, p.y));
		}
		return text.ToString();
	}
}
