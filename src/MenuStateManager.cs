/*
 * Keeps one menu panel on screen at a time and tracks which menu state is current and which came
 * before it. Panel references set on the component are copied into static fields in Awake, so
 * other code can call the static EnterMenuState without holding the component. EnterMenuState
 * hides every panel that is showing, saves the old state, and then shows the panel for the
 * requested state. The static fields stay null until Awake runs, so EnterMenuState must not be
 * called before then.
 */
using UnityEngine;

public class MenuStateManager : MonoBehaviour{
	/// <summary>
	/// These panel references are read only in Awake, which copies them into the matching static
	/// fields below.
	/// </summary>
	public PanelControl
		mainMenu,
		gameModeMenu,
		settingsMenu,
		pauseMenu,
		playingMenu,
		gameOverMenu,
		weaponMenu,
		storeMenu,
		moreCoinsMenu,
		freeCoinsMenu,
		loadingMenu,
		teamSelectionMenu,
        stadiumSelectionMenu,
        timeSelectionMenu,
        worldCupWin01Menu,
        worldCupWin02Menu,
        worldCupGameLoseMenu;


	/// <summary>
	/// These are shared by all code. If a second instance runs Awake, it overwrites them with its
	/// own panels.
	/// </summary>
	private static PanelControl _mainMenu;
	private static PanelControl _gameModeMenu;
	private static PanelControl _settingsMenu;
	private static PanelControl _pauseMenu;
	private static PanelControl _playingMenu;
	private static PanelControl _gameOverMenu;
	private static PanelControl _weaponMenu;
	private static PanelControl _storeMenu;
	private static PanelControl _moreCoinsMenu;
	private static PanelControl _freeCoinsMenu;
	private static PanelControl _loadingMenu;
	private static PanelControl _teamSelectionMenu;
    private static PanelControl _stadiumSelectionMenu;
    private static PanelControl _timeSelectionMenu;
    private static PanelControl _worldCupWin01Menu;
    private static PanelControl _worldCupWin02Menu;
    private static PanelControl _worldCupGameLoseMenu;

	/// <summary>
	/// currentState changes only for states the switch handles, but lastState is set on every call.
	/// </summary>
	public static MenuState currentState;
	public static MenuState lastState;
	
	
	private void Awake(){
		_mainMenu = mainMenu;
		_gameModeMenu = gameModeMenu;
		_settingsMenu = settingsMenu;
		_pauseMenu = pauseMenu;
		_playingMenu = playingMenu;
		_gameOverMenu = gameOverMenu;
		_weaponMenu = weaponMenu;
		_storeMenu = storeMenu;
		_moreCoinsMenu = moreCoinsMenu;
		_freeCoinsMenu = freeCoinsMenu;
		_loadingMenu = loadingMenu;
		_teamSelectionMenu = teamSelectionMenu;
		_stadiumSelectionMenu = stadiumSelectionMenu;
		_timeSelectionMenu = timeSelectionMenu;
		_worldCupWin01Menu = worldCupWin01Menu;
		_worldCupWin02Menu = worldCupWin02Menu;
		_worldCupGameLoseMenu = worldCupGameLoseMenu;
	}



	/// <summary>
	/// Entering the state that is already current hides and re-shows its panel. It also makes
	/// lastState equal to currentState.
	/// </summary>
	public static void EnterMenuState(MenuState state){
		HideAllPanel();
		// This is saved before the switch, so it holds the state from before this call even when
		// the default case runs. For example, from MainMenu an unhandled value leaves both
		// lastState and currentState as MainMenu, with no panel shown.
		lastState = currentState;
		switch (state) {
		case MenuState.GameModeMenu:
			currentState = MenuState.GameModeMenu;
			// Unlike HideAllPanel, these Show calls have no null check, so every panel reached by
			// a case must be assigned.
			_gameModeMenu.Show();
			break;
		case MenuState.GamePlayingMenu:
			currentState = MenuState.GamePlayingMenu;
			_playingMenu.Show();
			break;
		case MenuState.MainMenu:
			currentState = MenuState.MainMenu;
			_mainMenu.Show();
			break;
		case MenuState.PauseMenu:
			currentState = MenuState.PauseMenu;
			_pauseMenu.Show();
			break;
		case MenuState.GameOverMenu:
			currentState = MenuState.GameOverMenu;
			_gameOverMenu.Show();
			break;
		case MenuState.SettingsMenu:
			currentState = MenuState.SettingsMenu;
			_settingsMenu.Show();
			break;
		case MenuState.WeaponMenu:
			currentState = MenuState.WeaponMenu;
			_weaponMenu.Show();
			break;
		case MenuState.StoreMenu:
			currentState = MenuState.StoreMenu;
			_storeMenu.Show();
			break;
		case MenuState.MoreCoinsMenu:
			currentState = MenuState.MoreCoinsMenu;
			_moreCoinsMenu.Show();
			break;
		case MenuState.FreeCoinsMenu:
			currentState = MenuState.FreeCoinsMenu;
			_freeCoinsMenu.Show();
			break;
		case MenuState.LoadingMenu:
			currentState = MenuState.LoadingMenu;
			_loadingMenu.Show();
			break;
		case MenuState.TeamSelectionMenu:
			currentState = MenuState.TeamSelectionMenu;
			_teamSelectionMenu.Show();
			break;
		case MenuState.StadiumSelectionMenu:
			currentState = MenuState.StadiumSelectionMenu;
			_stadiumSelectionMenu.Show();
			break;
		case MenuState.TimeSelectionMenu:
			currentState = MenuState.TimeSelectionMenu;
			_timeSelectionMenu.Show();
			break;
		case MenuState.GameWinWorldCup01:
			currentState = MenuState.GameWinWorldCup01;
			_worldCupWin01Menu.Show();
			break;
		case MenuState.GameWinWorldCup02:
			currentState = MenuState.GameWinWorldCup02;
			_worldCupWin02Menu.Show();
			break;
		case MenuState.WorldCupGameOver:
			currentState = MenuState.WorldCupGameOver;
			_worldCupGameLoseMenu.Show();
			break;
		// Every panel is already hidden at this point and currentState is left unchanged, so no
		// menu is visible afterwards.
		default:
			HideAllPanel();
			break;
		}
		// This logs the requested state, not currentState, so it prints even when the state was
		// not handled.
		print ("Enter Menu State ---- " + state);
	}


	/// <summary>
	/// UnityEngine.Object's bool conversion treats an unassigned or destroyed panel as false, so
	/// that panel is skipped. Checking Showed means Hide is called only on panels that are
	/// currently showing.
	/// </summary>
	private static void HideAllPanel(){
		if(_mainMenu && _mainMenu.Showed){
			_mainMenu.Hide();
		}
		if(_gameModeMenu && _gameModeMenu.Showed){
			_gameModeMenu.Hide();
		}
		if(_settingsMenu && _settingsMenu.Showed){
			_settingsMenu.Hide();
		}
		if(_pauseMenu && _pauseMenu.Showed){
			_pauseMenu.Hide();
		}		
		if(_gameOverMenu && _gameOverMenu.Showed){
			_gameOverMenu.Hide();
		}		
		if(_playingMenu && _playingMenu.Showed){
			_playingMenu.Hide();
		}			
		if(_weaponMenu && _weaponMenu.Showed){
			_weaponMenu.Hide();
		}	
		if(_storeMenu && _storeMenu.Showed){
			_storeMenu.Hide();
		}		
		if(_moreCoinsMenu && _moreCoinsMenu.Showed){
			_moreCoinsMenu.Hide();
		}		
		if(_freeCoinsMenu && _freeCoinsMenu.Showed){
			_freeCoinsMenu.Hide();
		}	
		if(_loadingMenu && _loadingMenu.Showed){
			_loadingMenu.Hide();
		}	
		if(_teamSelectionMenu && _teamSelectionMenu.Showed){
			_teamSelectionMenu.Hide();
		}
		if(_stadiumSelectionMenu && _stadiumSelectionMenu.Showed){
			_stadiumSelectionMenu.Hide();
		}
		if(_timeSelectionMenu && _timeSelectionMenu.Showed){
			_timeSelectionMenu.Hide();
		}
		if(_worldCupWin01Menu && _worldCupWin01Menu.Showed){
			_worldCupWin01Menu.Hide();
		}
		if(_worldCupWin02Menu && _worldCupWin02Menu.Showed){
			_worldCupWin02Menu.Hide();
		}
		if(_worldCupGameLoseMenu && _worldCupGameLoseMenu.Showed){
			_worldCupGameLoseMenu.Hide();
		}
	}
}
