/*
 * Lists eighteen menu screens, numbered implicitly from MainMenu at zero up to None at seventeen.
 */
using UnityEngine;

public enum MenuState{
		MainMenu = 0,
		SettingsMenu,
		GameModeMenu,
		PauseMenu,
		GameOverMenu,
		GamePlayingMenu,
		StoreMenu,
		WeaponMenu,
		MoreCoinsMenu,
		FreeCoinsMenu,
		LoadingMenu,
		TeamSelectionMenu,
		StadiumSelectionMenu,
		TimeSelectionMenu,
		GameWinWorldCup01,
		GameWinWorldCup02,
		WorldCupGameOver,
		None,
}
