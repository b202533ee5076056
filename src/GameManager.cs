/*
 * Drives the match flow: Awake initialises LeanTween, spawns the player from the "Pool" pool and
 * keeps the screen awake, and Update adds frame time to playingTime while the game state is
 * Playing. The static ball-event methods (kick in, post hit, hold, kick out, block) apply each
 * game mode's rules to lives, combo, coins, score, sounds and DisplayManager labels, and Endless
 * does nothing in any of them. Reset, Clean, ContinueGame, EndMatch and GameOver tear down and
 * rebuild the scene through the other managers.
 */
using UnityEngine;
using PathologicalGames;

public class GameManager : MonoBehaviour {

	private static GameManager instance = null;
	/// <summary>
	/// Returns the stored instance; when none is stored it constructs a new one, and the
	/// constructor below stores every constructed object as instance.
	/// </summary>
	public static GameManager Instance{ get {return instance ==null ? new GameManager() : instance;}}
	
	public GameManager()
	{
		instance = this;
	}
	public static float playingTime;
	
	/// <summary>
	/// Counts screenshots taken with Q, so the first is saved as Screen1.png and the next as
	/// Screen2.png.
	/// </summary>
	private int captureScreenIndex;

	void Awake()
	{	
		Initialize();
	}
	
	private void Initialize()
	{	
		LeanTween.init();

		PoolManager.Pools["Pool"].Spawn("Player_01_Algeria", Vector3.zero , Quaternion.identity);

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}

	public static void Reset()
	{
		// Clean runs before the data reset, and timeScale returns to 1 so a match left paused at 0
		// restarts at normal speed; GameStateManager.Start calls this before entering NotStart.
		Clean();
		DataManager.Reset();
		playingTime = 0;
		Time.timeScale = 1;
		Combo.Reset();
	}

	public static void ResetPlayingTime()
	{
		playingTime = 0;
	}

	/// <summary>
	/// Continue after losing: refills lives and the timer, restarts the combo and brings back the
	/// gloves and the stadium that the game over took away, but leaves score and coins untouched.
	/// </summary>
	public static void ContinueGame()
	{
		DataManager.ResetLives();
		playingTime = 0;
		Combo.Restart();
		GloveManager.CreateGlovesAndShadow();
		StadiumManager.GenerateNewStadium();
	}
	
	public static void Clean()
	{
		// GloveManager.Clean runs before DespawnAll so it can null its own references; if
		// DespawnAll took the gloves instead, those references would stay set and
		// CreateGlovesAndShadow would skip spawning new ones.
		GloveManager.Clean();
		SoccerManager.Instance.Clean();
		PoolManager.Pools["Pool"].DespawnAll();
		DisplayManager.Clean();
	}

	/// <summary>
	/// The match is over once the bonus roll is taken. Arcade and TimeLimited report the score and
	/// show the game over menu, asking first whether to sign in while reporting is not allowed. In
	/// the World Cup a match ended with lives left is won and the tournament moves on.
	/// </summary>
	public static void EndMatch()
	{
		switch (Settings.CurrentGameMode) {
		case GameMode.Arcade:
		case GameMode.TimeLimited:
			if(Settings.CanReportScore)
			{
				DataManager.ReportScoreToLeaderboard();
				MenuStateManager.EnterMenuState(MenuState.GameOverMenu);
			}
			else
			{
				MenuStateManager.EnterMenuState(MenuState.None);
				SubPanelManager.Instance.ShowPanel(SubPanel.AskForLogin);
			}
			break;
		case GameMode.WorldCup:
			if(Settings.CanReportScore)
			{
				DataManager.ReportScoreToLeaderboard();
			}
			if(DataManager.Lives > 0)
			{
				WorldCupManager.GotoNextMatch();
				FindObjectOfType<ButtonManager>().ContinueWorldCupTrip();
			}
			else
			{
				MenuStateManager.EnterMenuState(MenuState.WorldCupGameOver);
			}
			break;
		}
	}

	// Update is called once per frame
	void Update () {
		if(GameStateManager.currentState==GameState.Playing){
				// Pause sets timeScale to 0, so deltaTime is zero there anyway; the state check
				// also stops counting in menus and every other state.
				playingTime += Time.deltaTime;

		}
		
		if(Input.GetKeyDown(KeyCode.Q))
		{
			captureScreenIndex++;
			Application.CaptureScreenshot("Screen"+captureScreenIndex.ToString()+".png");
		}

		if(Input.GetKeyDown(KeyCode.W))
		{
			DisplayManager.ShowParticle();
		}
			
	}

	public static void SoccerKickIn()
	{
		switch (Settings.CurrentGameMode) {
		case GameMode.WorldCup:
		case GameMode.Arcade:
			// Arcade and World Cup cost a life on a kick in, while TimeLimited only breaks the
			// combo and counts the miss.
			DataManager.ReduceLife();
			Combo.Restart();
			DataManager.AddMissedBall();
			MasterAudio.PlaySound("Boo");
			MasterAudio.PlaySound("KickIn");
			CameraManager.Shake();
			break;
		case GameMode.TimeLimited:
			Combo.Restart();
			DataManager.AddMissedBall();
			MasterAudio.PlaySound("Boo");
			MasterAudio.PlaySound("KickIn");
			CameraManager.Shake();
			break;
		case GameMode.Endless:
			break;

		}
	}

	public static void SoccerHitPost()
	{

		switch (Settings.CurrentGameMode) {
		case GameMode.WorldCup:
		case GameMode.Arcade:
		case GameMode.TimeLimited:
			MasterAudio.PlaySound("HitGoalPost");
			CameraManager.Shake();
			break;
		case GameMode.Endless:
			break;
			
		}
	}

	public static void SoccerWasHold()
	{
		switch (Settings.CurrentGameMode) {
		case GameMode.WorldCup:
		case GameMode.Arcade:
			// Combo.Instance.Add runs first, so coins and score read ComboCount after it; e.g. a
			// ComboCount of 4 adds 40 points and GetComboCoins(4) coins.
			Combo.Instance.Add();
			DataManager.AddCoin(DataManager.GetComboCoins(DataManager.ComboCount));
			DataManager.AddScore(DataManager.ComboCount*10);

			DataManager.AddCleanSave();
			DataManager.AddGoalSave();
			MasterAudio.PlaySound("Slogon");
			MasterAudio.PlaySound("Unlock");
			MasterAudio.PlaySound("Cheers");
			print(SoccerManager.CurrentBallStyle);
			// An AddLife ball gives a life only in Arcade and World Cup; TimeLimited always shows
			// a slogan.
			if(SoccerManager.CurrentBallStyle == BallStyle.AddLife)
			{
				DisplayManager.ShowLabel(LabelType.Float, "Add 1 Life", 230);
				DataManager.AddLife();
			}
			else
			{
				// Random.Range with int bounds excludes the top, so this picks slogan 0, 1 or 2,
				// while MakesureNotGoal draws from 3 to 6.
				DisplayManager.ShowLabel(LabelType.Slogon, DataManager.slogan[Random.Range(0,3)], 230);
			}
			
			DisplayManager.ShowLabel(LabelType.CoinFloat, "+" + DataManager.GetComboCoins(DataManager.ComboCount).ToString(), 0);

			break;
		case GameMode.TimeLimited:
			Combo.Instance.Add();
			DataManager.AddCoin(DataManager.GetComboCoins(DataManager.ComboCount));
			DataManager.AddScore(DataManager.ComboCount*10);
			
			DataManager.AddCleanSave();
			DataManager.AddGoalSave();
			MasterAudio.PlaySound("Slogon");
			MasterAudio.PlaySound("Unlock");
			MasterAudio.PlaySound("Cheers");
			DisplayManager.ShowLabel(LabelType.Slogon, DataManager.slogan[Random.Range(0,3)], 230);
			DisplayManager.ShowLabel(LabelType.CoinFloat, "+" + DataManager.GetComboCoins(DataManager.ComboCount).ToString(), 0);
			break;
		case GameMode.Endless:
			break;
		}
	}

	public static void SoccerKickOut()
	{
		switch (Settings.CurrentGameMode) {
		case GameMode.WorldCup:
		case GameMode.Arcade:
		case GameMode.TimeLimited:
			MasterAudio.PlaySound("Kickout");
			break;
		case GameMode.Endless:
			break;
			
		}
	}

	public void BlockTheSoccer()
	{
		switch (Settings.CurrentGameMode) {
		case GameMode.WorldCup:
		case GameMode.Arcade:
		case GameMode.TimeLimited:
			Combo.Restart();
			// Invoke finds the method by name, so renaming MakesureNotGoal silently drops this
			// reward; the check runs 0.3 seconds of scaled time later, so a pause in between
			// delays it.
			Invoke("MakesureNotGoal", 0.3f);
			break;
		case GameMode.Endless:
			break;
		}
	}

	public void MakesureNotGoal()
	{
		// A block whose ball still ends in the Goal state gives nothing; otherwise the reward is a
		// fixed 1 coin and 10 points, whatever the combo.
		if(SoccerManager.CurrentSoccer.CurrentState != BallState.Goal)
		{
			DataManager.AddCoin(1);
			DataManager.AddScore(10);
			DataManager.AddGoalSave();
			
			DisplayManager.ShowLabel(LabelType.Slogon, DataManager.slogan[Random.Range(3,7)], 230);
			DisplayManager.ShowLabel(LabelType.CoinFloat, "+1", 0);
			MasterAudio.PlaySound("Slogon");
			MasterAudio.PlaySound("Cheers");
		}
	}

	public static void GameOver()
	{
		GloveManager.Clean();
		RandomCoinsManager_1num.Instance.OnRandomStart(DataManager.MaxComboCount);
		
	}

	void OnApplicationFocus(bool focusStatus) { //ios or android
		// Regaining focus while Playing opens the pause menu and pauses, so play does not resume
		// on its own.
		if(focusStatus && GameStateManager.currentState == GameState.Playing){
			MenuStateManager.EnterMenuState(MenuState.PauseMenu);
			GameStateManager.EnterGameState(GameState.Pause);
		}
	}
	
	void OnApplicationPause(bool pauseStatus) { //android
		if(pauseStatus && GameStateManager.currentState == GameState.Playing){
			MenuStateManager.EnterMenuState(MenuState.PauseMenu);
			GameStateManager.EnterGameState(GameState.Pause);
		}
	}

}
