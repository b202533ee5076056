/*
 * Enumerates four game modes with explicit values zero through three.
 */
using UnityEngine;

public enum GameMode{
	WorldCup = 0,
	Arcade = 1,
	Endless = 2,
	TimeLimited = 3,
}
