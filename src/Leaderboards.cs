/*
 * Enumerates six leaderboard identifiers with explicit values zero through five.
 */
using UnityEngine;

public enum Leaderboards{
	ArcadeScore = 0,
	Combo = 1,
	TimeLimited1Min = 2,
	TimeLimited3Min = 3,
	TimeLimited5Min = 4,
	WorldCupScore = 5,
}
