// NGUI replacement (not NGUI's code): the widgets, carousels, toggles, tweens and localization the
// game calls, with no drawing. A carousel (UICenterOnChild) settles on a child and reports it on the
// next frame, as NGUI's spring does when it stops; Localization reads the data file
// Resources/Localization.csv (a header KEY and one column per language).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";

	/// <summary>There is no atlas, so the sprite keeps its size.</summary>
	public void MakePixelPerfect() { }
}

public class UIScrollView : MonoBehaviour { }

public class UIGrid : MonoBehaviour
{
	public Transform GetChild(int index) { return transform.GetChild(index); }

	public BetterList<Transform> GetChildList()
	{
		BetterList<Transform> list = new BetterList<Transform>();
		foreach (Transform child in transform) list.Add(child);
		return list;
	}
}

public class BetterList<T>
{
	readonly List<T> items = new List<T>();
	public int size { get { return items.Count; } }
	public T this[int index] { get { return items[index]; } }
	public void Add(T item) { items.Add(item); }
}

/// <summary>Settles on a child; when enabled with nothing centred it settles on its first child.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public Action onFinished;
	GameObject centered;
	bool settling;

	public GameObject centeredObject { get { return centered; } }

	void OnEnable()
	{
		if (centered == null && transform.childCount > 0) CenterOn(transform.GetChild(0));
	}

	public void CenterOn(Transform target)
	{
		centered = target.gameObject;
		settling = true;
	}

	void Update()
	{
		if (settling)
		{
			settling = false;
			if (onFinished != null) onFinished();
		}
	}
}

/// <summary>A click centres the carousel above it on this item.</summary>
public class UICenterOnClick : MonoBehaviour
{
	void OnClick()
	{
		for (Transform t = transform.parent; t != null; t = t.parent)
		{
			UICenterOnChild center = t.GetComponent<UICenterOnChild>();
			if (center != null)
			{
				center.CenterOn(transform);
				return;
			}
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool state;

	public bool value
	{
		get { return state; }
		set
		{
			if (state == value) return;
			state = value;
			UIToggle previous = current;
			current = this;
			foreach (EventDelegate d in onChange.ToArray()) d.callback();
			current = previous;
		}
	}
}

public class EventDelegate
{
	public delegate void Callback();
	internal Callback callback;

	public static void Add(List<EventDelegate> list, Callback callback)
	{
		if (!list.Any(d => d.callback == callback)) list.Add(new EventDelegate { callback = callback });
	}

	public static void Remove(List<EventDelegate> list, Callback callback)
	{
		list.RemoveAll(d => d.callback == callback);
	}
}

/// <summary>Runs while enabled, as NGUI's tweens do: from the start when its object first wakes
/// enabled, or after a Play.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	float factor;
	int direction = 1;

	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0 : 1;
		Sample(factor);
	}

	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
		Sample(factor);
		if (factor == (direction > 0 ? 1 : 0)) enabled = false;
	}

	protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void Sample(float f)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = Mathf.Lerp(from, to, f);
	}
}

public class UILocalize : MonoBehaviour
{
	public string key;

	void OnEnable() { OnLocalize(); }

	public void OnLocalize()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(key)) label.text = Localization.Get(key);
	}
}

public static class Localization
{
	static string[] languages;
	static Dictionary<string, string[]> rows;
	static string current;
	static int column;

	public static string[] knownLanguages { get { Load(); return languages; } }

	/// <summary>Starts as the saved "Language", else the first. Setting a known language saves it and
	/// sends OnLocalize to every active object; an unknown one is ignored.</summary>
	public static string language
	{
		get
		{
			if (current == null) Select(PlayerPrefs.GetString("Language", knownLanguages[0]));
			return current ?? Select(knownLanguages[0]);
		}
		set
		{
			if (Select(value) == null) return;
			PlayerPrefs.SetString("Language", value);
			foreach (GameObject go in Host.Objects.Where(g => g.activeInHierarchy).ToArray()) go.SendMessage("OnLocalize", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>The text of the key in the current language, or the key itself when it has none.</summary>
	public static string Get(string key)
	{
		return language != null && rows.TryGetValue(key, out string[] row) && column < row.Length && row[column] != "" ? row[column] : key;
	}

	static string Select(string name)
	{
		int i = Array.IndexOf(knownLanguages, name);
		if (i < 0) return null;
		column = i;
		return current = name;
	}

	static void Load()
	{
		if (rows != null) return;
		rows = new Dictionary<string, string[]>();
		TextAsset data = Resources.Load<TextAsset>("Localization");
		foreach (string line in data.text.Split('\n'))
		{
			List<string> cells = Cells(line.TrimEnd('\r'));
			if (cells.Count < 2) continue;
			if (languages == null) languages = cells.Skip(1).ToArray();
			else rows[cells[0]] = cells.Skip(1).ToArray();
		}
	}

	/// <summary>Comma separated; a cell in double quotes may hold commas, and "" stands for a quote.</summary>
	static List<string> Cells(string line)
	{
		List<string> cells = new List<string>();
		System.Text.StringBuilder cell = new System.Text.StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
			else if (c == '"') quoted = !quoted;
			else if (c == ',' && !quoted) { cells.Add(cell.ToString()); cell.Clear(); }
			else cell.Append(c);
		}
		cells.Add(cell.ToString());
		return cells;
	}
}
