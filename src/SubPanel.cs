/*
 * Enumerates six sub-panel identifiers with explicit values zero through five.
 */
using UnityEngine;

public enum SubPanel{
	NotEnoughCoins = 0,
	BackToMainMenu = 1,
	RestartGame = 2,
	AskForLogin = 3,
	ContinureWorldCup = 4,
	ShareImageToFacebook = 5,
}
