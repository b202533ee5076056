using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as the engine's scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the Game scene afresh, as the example builds it, with empty PlayerPrefs unless
/// it sets some first, drives it with the host commands, and fails if a script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
	/// <summary>The game's static fields as a new process has them.</summary>
	static readonly List<(FieldInfo, object)> fresh = Statics();

	static List<(FieldInfo, object)> Statics()
	{
		List<(FieldInfo, object)> fields = new List<(FieldInfo, object)>();
		foreach (Type type in typeof(GameManager).Assembly.GetTypes())
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!f.IsLiteral && !f.IsInitOnly) fields.Add((f, Copy(f.GetValue(null))));
			}
		}
		return fields;
	}

	static object Copy(object value)
	{
		if (value is Array array) return array.Clone();
		return value is System.Collections.IList && value.GetType().IsGenericType ? Activator.CreateInstance(value.GetType(), value) : value;
	}

	protected GameTest()
	{
		Host.Reset();
		foreach ((FieldInfo field, object value) in fresh) field.SetValue(null, Copy(value));
		Host.systemLanguage = SystemLanguage.English;
		PlayerPrefs.DeleteAll();
		Scenes.Register();
	}

	public void Dispose()
	{
		Assert.Empty(Host.errors);
	}

	protected static void Load(int seed = 1)
	{
		UnityEngine.Random.seed = seed;
		Host.LoadScene("Game");
		Host.Frame();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string c in commands) Commands.Run(c);
	}

	/// <summary>What the commands print.</summary>
	protected static string Output(params string[] commands)
	{
		return Output(() => Run(commands));
	}

	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter text = new StringWriter();
		Console.SetOut(text);
		try { action(); }
		finally { Console.SetOut(console); }
		return text.ToString();
	}

	protected static bool Showing(string screen)
	{
		return Commands.Look().Split('\n')[0].Replace("Showing: ", "").Trim().Split(", ").Contains(screen);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static Soccer[] Balls()
	{
		return Host.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Soccer>()).Where(s => s != null).ToArray();
	}

	/// <summary>Runs frames until the condition holds, for at most the given game time.</summary>
	protected static void Until(Func<bool> condition, float seconds = 60)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < seconds / Host.frameTime, "timed out");
			Host.Frame();
		}
	}

	/// <summary>The nearest real ball still flying toward the goal, if any.</summary>
	protected static Soccer Coming()
	{
		return Balls().Where(s => s.CurrentState == BallState.Flying && s.name != "FakeSoccer" && s.rigidbody.velocity.z < 0)
			.OrderBy(s => s.transform.position.z).FirstOrDefault();
	}

	/// <summary>Plays as a keeper would: the finger goes where the nearest coming ball will cross the goal line.</summary>
	protected static void Keep(Func<bool> until, float seconds = 100)
	{
		for (int i = 0; !until(); i++)
		{
			Assert.True(i < seconds / Host.frameTime, "timed out");
			Soccer ball = Coming();
			if (ball == null)
			{
				Host.Frame();
				continue;
			}
			Vector3 p = ball.transform.position, v = ball.rigidbody.velocity;
			float t = (-94 - p.z) / v.z;
			Vector3 aim = Camera.main.WorldToScreenPoint(new Vector3(p.x + v.x * t + ball.BananaForce * t * t / 2, p.y + v.y * t, -94));
			Host.Touch(aim.x, aim.y);
		}
	}

	protected static bool Playing() { return GameStateManager.currentState == GameState.Playing; }

	/// <summary>From the main menu through the store and the countdown into play.</summary>
	protected static void StartArcade()
	{
		Run("click ButtonManager PlayArcadeClick", "click StoreManager OnNextButtonClick", "click ButtonManager HidePanel");
		Until(Playing, 3);
	}

	/// <summary>The finger off, the balls come in until the match is lost, then the bonus roll is taken.</summary>
	protected static void Lose()
	{
		Run("release");
		Until(() => !Playing(), 120);
		Run("wait 2.2", "click RandomCoinsManager_1num OnRandomEnd");
	}
}
