/*
 * Names fifteen gameplay data fields, such as Score and Lives, with explicit values zero through
 * fourteen.
 */
using UnityEngine;

public enum DataLabel{
	Score = 0,
	GoalSave = 1,
	MissedBall = 2,
	SaveRatio = 3,
	MaxComboCount = 4,
	CleanSave = 5,
	CollectedCoins = 6,
	TotalCoins = 7,
	ComboCount = 8,
	Lives = 9,
	TotalKick = 10,
	TimeLeft = 11,
	CurrentCountry = 12,
	CountryIndex = 13,
	Rank = 14,
}
