/*
 * Enumerates seven game states with explicit values zero through six.
 */
using UnityEngine;

public enum GameState{
	Playing = 0,
	Pause = 1,
	NotStart = 2,
	Over = 3,
	PlayAnimation = 4,
	TeamSelection = 5,
	StadiumSelection = 6,
}
