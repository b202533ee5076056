/*
 * Enumerates eight achievement identifiers with explicit values zero through seven.
 */
using UnityEngine;

public enum AchievementOld{
		HoldFirstBall = 0,
		GetFirstWorldCup = 1,
		Play1MinMode = 2,
		Play3MinMode = 3,
		Play5MinMode = 4,
		Hold3ComboBalls = 5,
		Hold5ComboBalls = 6,
		Hold10ComboBalls = 7,
}
