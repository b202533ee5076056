using UnityEngine;

/// <summary>
/// Catches in a row. A goal or a block breaks the run (Restart); the best run stays until the
/// game is reset.
/// </summary>
public class Combo
{
	private static Combo instance = null;
	public static Combo Instance{ get {return instance ==null ? new Combo() : instance;}}

	public Combo()
	{
		instance = this;
	}

	private static int count;
	private static int maxComboCount;

	public static int Count { get { return count; } }
	public static int MaxComboCount { get { return maxComboCount; } }

	public void Add()
	{
		count++;
		if (count > maxComboCount)
		{
			maxComboCount = count;
		}
		DisplayManager.ShowLabel(LabelType.Combo, "Combo " + count, 120);
	}

	public static void Restart()
	{
		count = 0;
	}

	public static void Reset()
	{
		count = 0;
		maxComboCount = 0;
	}
}
