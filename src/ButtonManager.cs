/*
 * Handles the game's UI button clicks, and most handlers follow the same pattern: set the mode
 * through Settings, switch GameStateManager and MenuStateManager to new states, and sometimes show
 * or hide SubPanelManager panels. Settings.CurrentGameMode is set at the menu stage and read later
 * by HidePanel, LeaderboardClick and RestartGameYesClick to pick the countdown, the board or the
 * restart route. Several handlers, including the confirmation panels, move the menu to
 * MenuState.None while a sub-panel is open. Their Yes/No handlers then hide the panels and move to
 * a fixed menu or to MenuStateManager.lastState. Continue purchases check DataManager.TotalCoins
 * against a fixed cost of 1000 before resuming play.
 */
using UnityEngine;
using System.Collections;
using System;

public class ButtonManager : MonoBehaviour
{

    #region Classic Part


    /// <summary>
    /// Closes the pre-match panel and starts the countdown coroutine that matches the current mode.
    /// The game enters PlayAnimation here, and only the coroutine later enters Playing. A mode not
    /// listed, such as Endless, gets no coroutine and stays in PlayAnimation.
    /// </summary>
    public void HidePanel()
    {
        Control_ACH_Label.Hide();
        GameStateManager.EnterGameState(GameState.PlayAnimation);
        GloveManager.CreateGlovesAndShadow();
        switch (Settings.CurrentGameMode)
        {
            case GameMode.Arcade:
                StopCoroutine("PlayReadyGoAnimation");
                StartCoroutine(PlayReadyGoAnimation());
                break;
            case GameMode.WorldCup:
                StopCoroutine("PlayVSReadyGoAnimation");
                StartCoroutine(PlayVSReadyGoAnimation());
                break;
            case GameMode.TimeLimited:
                StopCoroutine("PlayReadyGoAnimation");
                StartCoroutine(PlayReadyGoAnimation());
                break;
        }
    }
    /// <summary>
    /// A missing "CurrentStateProcess" key reads as 0, so a first-time player starts a new World
    /// Cup, with progress reset and team selection shown. Any non-zero value shows the continue
    /// panel instead, which leads to ContinueWorldCupTrip.
    /// </summary>
    public void PlayWorldCupClick()
    {
        Settings.SetGameMode(GameMode.WorldCup);
        if (PlayerPrefs.GetInt("CurrentStateProcess", 0) == 0)
        {
            WorldCupManager.Reset();
            GameStateManager.EnterGameState(GameState.TeamSelection);
            MenuStateManager.EnterMenuState(MenuState.TeamSelectionMenu);
        }
        else
        {
            MenuStateManager.EnterMenuState(MenuState.None);
            SubPanelManager.Instance.ShowPanel(SubPanel.ContinureWorldCup);
        }
    }
    /// <summary>
    /// The mode is set before the store menu opens, so the store and the later HidePanel both see
    /// Arcade.
    /// </summary>
    public void PlayArcadeClick()
    {
        GA.API.Design.NewEvent("Click:ArcadePlay");
        Settings.SetGameMode(GameMode.Arcade);
        MenuStateManager.EnterMenuState(MenuState.StoreMenu);
        StoreManager.RefreshCenterItems();
        GameManager.Reset();
    }
    public void PlayTimelimitedClick()
    {
        GA.API.Design.NewEvent("Click:TimeLimitedPlay");
        GameManager.Reset();
        Settings.SetGameMode(GameMode.TimeLimited);
        MenuStateManager.EnterMenuState(MenuState.TimeSelectionMenu);
    }
    /// <summary>
    /// Timing for Arcade and TimeLimited: 0.3 s delay, "Ready", 1 s, "Go", 1 s. That is 2.3 s in
    /// all before the game enters Playing. WaitForSeconds uses scaled time, so a zero timeScale
    /// would hold the countdown.
    /// </summary>
    IEnumerator PlayReadyGoAnimation()
    {
        yield return new WaitForSeconds(0.3f);
        DisplayManager.ShowLabel(LabelType.ReadyGo, "Ready",240f);
        MasterAudio.PlaySound("Ready");
        yield return new WaitForSeconds(1f);
        DisplayManager.ShowLabel(LabelType.ReadyGo, "Go",240f);
        MasterAudio.PlaySound("Go");
        yield return new WaitForSeconds(1f);
        GameStateManager.EnterGameState(GameState.Playing);
        MenuStateManager.EnterMenuState(MenuState.GamePlayingMenu);
    }
    /// <summary>
    /// Same countdown preceded by a 2.5 s "V.S" label, so play starts 0.3 + 2.5 + 1 + 1 = 4.8 s
    /// after the call.
    /// </summary>
    IEnumerator PlayVSReadyGoAnimation()
    {
        yield return new WaitForSeconds(0.3f);
        DisplayManager.ShowLabel(LabelType.VS, "V.S", 0f);
        MasterAudio.PlaySound("Magic_03");
        yield return new WaitForSeconds(2.5f);
        DisplayManager.ShowLabel(LabelType.ReadyGo, "Ready",240f);
        MasterAudio.PlaySound("Ready");
        yield return new WaitForSeconds(1f);
        DisplayManager.ShowLabel(LabelType.ReadyGo, "Go",240f);
        MasterAudio.PlaySound("Go");
        yield return new WaitForSeconds(1f);
        GameStateManager.EnterGameState(GameState.Playing);
        MenuStateManager.EnterMenuState(MenuState.GamePlayingMenu);
    }
    /// <summary>
    /// Endless skips the store and goes straight to team selection, unlike Arcade and TimeLimited.
    /// </summary>
    public void PlayEndlessClick()
    {
        GA.API.Design.NewEvent("Click:EndlessPlay");
        Settings.SetGameMode(GameMode.Endless);
        GameStateManager.EnterGameState(GameState.TeamSelection);
        MenuStateManager.EnterMenuState(MenuState.TeamSelectionMenu);
    }
    public void SettingsClick()
    {
        GA.API.Design.NewEvent("Click:Settings");
        GameStateManager.EnterGameState(GameState.Pause);
        MenuStateManager.EnterMenuState(MenuState.SettingsMenu);
        LanguageSelect.Refresh();
    }

    public void MoreCoinsClick()
    {
        GA.API.Design.NewEvent("Click:MoreCoins");
        GameStateManager.EnterGameState(GameState.NotStart);
        MenuStateManager.EnterMenuState(MenuState.MoreCoinsMenu);
    }
    public void FacebookLikeClick()
    {
        GA.API.Design.NewEvent("Click:FacebookMainMenu");
        Application.OpenURL("https://www.facebook.com/SelnetixGames");
    }
    /// <summary>
    /// From the main menu every board is shown. Elsewhere the board follows the current mode.
    /// TimeLimited also picks by Settings.Timetype and shows nothing for an unmatched type. Endless
    /// and any other mode fall to the default and show all boards.
    /// </summary>
    public void LeaderboardClick()
    {
        GA.API.Design.NewEvent("Click:Leaderboard");
        if (MenuStateManager.currentState == MenuState.MainMenu)
        {
            Leaderboard.ShowAllLeaderboards();
        }
        else
        {
            switch (Settings.CurrentGameMode)
            {
                case GameMode.Arcade:
                    Leaderboard.ShowLeaderboard(Leaderboards.ArcadeScore);
                    break;
                case GameMode.WorldCup:
                    Leaderboard.ShowLeaderboard(Leaderboards.WorldCupScore);
                    break;
                case GameMode.TimeLimited:
                    switch (Settings.Timetype)
                    {
                        case TimeLimitedType.OneMinute:
                            Leaderboard.ShowLeaderboard(Leaderboards.TimeLimited1Min);
                            break;
                        case TimeLimitedType.ThreeMinutes:
                            Leaderboard.ShowLeaderboard(Leaderboards.TimeLimited3Min);
                            break;
                        case TimeLimitedType.FiveMinutes:
                            Leaderboard.ShowLeaderboard(Leaderboards.TimeLimited5Min);
                            break;
                    }
                    break;
                default:
                    Leaderboard.ShowAllLeaderboards();
                    break;
            }
        }
    }
    public void AchievementClick()
    {
        AchievementManager.Instance.ShowAchievements();
    }
    /// <summary>
    /// The two checks are independent. The page opened depends on AD.adVersion, and any other value
    /// opens nothing.
    /// </summary>
    public void MoreGamesClick()
    {
        GA.API.Design.NewEvent("Click:MoreGames");
        if (AD.adVersion == Version.Full)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Selnetix+Games");
        }

        if (AD.adVersion == Version.Amazon)
        {
            Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.selnetixgames.pocketsave&showAll=1");
        }
    }
    /// <summary>
    /// Only acts while Playing, so clicks during the Ready/Go countdown (PlayAnimation) or while
    /// already paused are ignored.
    /// </summary>
    public void PauseClick()
    {
        if (GameStateManager.currentState == GameState.Playing)
        {
            GameStateManager.EnterGameState(GameState.Pause);
            MenuStateManager.EnterMenuState(MenuState.PauseMenu);
        }
    }

    /// <summary>
    /// The time type is stored in Settings before the store opens. LeaderboardClick and
    /// DataManager.ReportScoreToLeaderboard read it later to pick the 1, 3 or 5 minute board.
    /// ThreeMinutesClick and FiveMinutesClick repeat these steps with their own type and
    /// achievement name.
    /// </summary>
    public void OneMinuteClick()
    {
        GA.API.Design.NewEvent("Click:1 Minue");
        Settings.SetTimeType(TimeLimitedType.OneMinute);
        MenuStateManager.EnterMenuState(MenuState.None);
        AchievementManager.Instance.SetProgressToAchievement("Play 1 Min Mode", 1);
        Control_ACH_Label.Refresh();
        GameManager.Reset();
        MenuStateManager.EnterMenuState(MenuState.StoreMenu);
        StoreManager.RefreshCenterItems();
    }
    public void ThreeMinutesClick()
    {
        GA.API.Design.NewEvent("Click:3 Minue");
        Settings.SetTimeType(TimeLimitedType.ThreeMinutes);
        MenuStateManager.EnterMenuState(MenuState.None);
        AchievementManager.Instance.SetProgressToAchievement("Play 3 Min Mode", 1);
        Control_ACH_Label.Refresh();
        GameManager.Reset();
        MenuStateManager.EnterMenuState(MenuState.StoreMenu);
        StoreManager.RefreshCenterItems();
    }
    public void FiveMinutesClick()
    {
        GA.API.Design.NewEvent("Click:5 Minue");
        Settings.SetTimeType(TimeLimitedType.FiveMinutes);
        MenuStateManager.EnterMenuState(MenuState.None);
        AchievementManager.Instance.SetProgressToAchievement("Play 5 Min Mode", 1);
        Control_ACH_Label.Refresh();
        GameManager.Reset();
        MenuStateManager.EnterMenuState(MenuState.StoreMenu);
        StoreManager.RefreshCenterItems();
    }
    /// <summary>
    /// Cleans up the current match before leaving, then returns both state machines to the main
    /// menu. The World Cup main-menu handlers reuse this method.
    /// </summary>
    public void BackToManiMenuClick()
    {
        GameManager.Clean();
        GameStateManager.EnterGameState(GameState.NotStart);
        MenuStateManager.EnterMenuState(MenuState.MainMenu);
    }
    /// <summary>
    /// Only opens a confirmation panel. The restart itself happens in RestartGameYesClick, and
    /// RestartGameNoClick returns to MenuStateManager.lastState.
    /// </summary>
    public void RestartClick()
    {
        MenuStateManager.EnterMenuState(MenuState.None);
        SubPanelManager.Instance.ShowPanel(SubPanel.RestartGame);
    }
    public void ResumeClick()
    {
        GameStateManager.EnterGameState(GameState.Playing);
        MenuStateManager.EnterMenuState(MenuState.GamePlayingMenu);
    }
    /// <summary>
    /// Relies on both state managers having recorded the previous state. Game and menu are restored
    /// together so they stay paired.
    /// </summary>
    public void BackClick()
    {
        GameStateManager.EnterGameState(GameStateManager.lastState);
        MenuStateManager.EnterMenuState(MenuStateManager.lastState);
    }
    #endregion

    #region Team selection
    public void RandomTeamClick()
    {
        TeamSelectionManager.SelectRandomTeam();
    }

    public void GotoStadiumClick()
    {
        GameStateManager.EnterGameState(GameState.StadiumSelection);
        MenuStateManager.EnterMenuState(MenuState.StadiumSelectionMenu);
    }
    /// <summary>
    /// Resets the match before WorldCupManager.StartWorldCup and then shows the group-stage result
    /// menu (GameWinWorldCup01) rather than starting play directly.
    /// </summary>
    public void StartWorldCupClick()
    {
        GA.API.Design.NewEvent("Click:WorldCup");
        Settings.SetGameMode(GameMode.WorldCup);
        GameManager.Reset();
        WorldCupManager.StartWorldCup();
        MenuStateManager.EnterMenuState(MenuState.GameWinWorldCup01);
    }
    public void BackToMainMenuClickFromTeam()
    {
        GameManager.Clean();
        GameStateManager.EnterGameState(GameState.NotStart);
        MenuStateManager.EnterMenuState(MenuState.MainMenu);
    }
    /// <summary>
    /// Enters Playing immediately with no Ready/Go countdown. Gloves and stadium are created first
    /// so they exist when play begins.
    /// </summary>
    public void StartGameClick()
    {
        StoreManager.RefreshCenterItems();
        GloveManager.CreateGlovesAndShadow();
        StadiumManager.GenerateNewStadium();
        GameStateManager.EnterGameState(GameState.Playing);
        MenuStateManager.EnterMenuState(MenuState.GamePlayingMenu);
    }
    #endregion

    #region Win/Lose Part
    /// <summary>
    /// Dismisses the not-enough-coins panel without changing the game state, returning only the
    /// menu to MenuStateManager.lastState.
    /// </summary>
    public void NoClickNotEnoughCoin()
    {
        SubPanelManager.Instance.HideAllPanel();
        MenuStateManager.EnterMenuState(MenuStateManager.lastState);
    }
    public void YesClickNotEnoughCoin()
    {
        SubPanelManager.Instance.HideAllPanel();
        GameStateManager.EnterGameState(GameState.NotStart);
        MenuStateManager.EnterMenuState(MenuState.MoreCoinsMenu);
    }
    public void NoClickAskForLogin()
    {
        SubPanelManager.Instance.HideAllPanel();
        MenuStateManager.EnterMenuState(MenuState.GameOverMenu);
    }
    /// <summary>
    /// Reports the current scores first, then sets the Settings flag through SetCanReportScoreTrue.
    /// After that the game-over menu returns.
    /// </summary>
    public void YesClickAskForLogin()
    {
        GA.API.Design.NewEvent("Click:GoogleAccountLogin");
        DataManager.ReportScoreToLeaderboard();
        Settings.SetCanReportScoreTrue();
        SubPanelManager.Instance.HideAllPanel();
        MenuStateManager.EnterMenuState(MenuState.GameOverMenu);
    }
    /// <summary>
    /// Each mode re-runs its own entry handler after closing panels. World Cup instead resumes the
    /// saved trip through ContinueWorldCupTrip. A mode not listed does nothing and leaves the panel
    /// open.
    /// </summary>
    public void RestartGameYesClick()
    {
        switch (Settings.CurrentGameMode)
        {
            case GameMode.Arcade:
                SubPanelManager.Instance.HideAllPanel();
                PlayArcadeClick();
                break;
            case GameMode.TimeLimited:
                SubPanelManager.Instance.HideAllPanel();
                PlayTimelimitedClick();
                break;
            case GameMode.Endless:
                SubPanelManager.Instance.HideAllPanel();
                PlayEndlessClick();
                break;
            case GameMode.WorldCup:
                SubPanelManager.Instance.HideAllPanel();
                ContinueWorldCupTrip();
                break;
        }
    }
    public void RestartGameNoClick()
    {
        SubPanelManager.Instance.HideAllPanel();
        MenuStateManager.EnterMenuState(MenuStateManager.lastState);
    }
    /// <summary>
    /// Costs 1000 coins. For example, with 1200 coins play resumes and 200 remain. With 950 coins
    /// the not-enough-coins panel appears and nothing is spent. The achievement label is refreshed
    /// after progress is added.
    /// </summary>
    public void Continue1000CoinsClick()
    {
        if (DataManager.TotalCoins >= 1000)
        {
            GameManager.ContinueGame();
            DataManager.ReduceTotalCoin(1000);
            AchievementManager.Instance.AddProgressToAchievement("First Continue", 1);
            Control_ACH_Label.Refresh();
            MasterAudio.PlaySound("BuySuccessful");
            GameStateManager.EnterGameState(GameState.Playing);
            MenuStateManager.EnterMenuState(MenuState.GamePlayingMenu);
        }
        else
        {
            SubPanelManager.Instance.HideAllPanel();
            MenuStateManager.EnterMenuState(MenuState.None);
            SubPanelManager.Instance.ShowPanel(SubPanel.NotEnoughCoins);
        }
    }
    /// <summary>
    /// DataManager.ResetMatch clears only per-match counters. Total coins, lives and max lives
    /// carry over into the next match, which begins at the store menu.
    /// </summary>
    public void GotoNextMatchClick()
    {
        GameManager.Clean();
        GameManager.ResetPlayingTime();
        DataManager.ResetMatch();
        MenuStateManager.EnterMenuState(MenuState.StoreMenu);
        StoreManager.RefreshCenterItems();
    }

    /// <summary>
    /// The World Cup progress is reset only once the cup is won. Any other trip state is left as it
    /// is, so PlayWorldCupClick can offer to continue it.
    /// </summary>
    public void MainmenuClickWorldCup0102()
    {
        if (WorldCupManager.CurrentState == WorldCupProcessState.WinWorldCup)
        {
            WorldCupManager.Reset();
        }
        BackToManiMenuClick();
    }

    public void FacebookShareClick()
    {
        SubPanelManager.Instance.ShowPanel(SubPanel.ShareImageToFacebook);
        MenuStateManager.EnterMenuState(MenuState.None);
    }

    /// <summary>
    /// After a loss the World Cup is always reset before returning to the main menu.
    /// </summary>
    public void MainmenuClickWorldCupLose()
    {
        WorldCupManager.Reset();
        BackToManiMenuClick();
    }
    /// <summary>
    /// Resets first, so PlayWorldCupClick takes the fresh-start path whenever WorldCupManager.Reset
    /// clears the "CurrentStateProcess" value.
    /// </summary>
    public void RestartClickFromWorldCupGameOver()
    {
        SubPanelManager.Instance.HideAllPanel();
        WorldCupManager.Reset();
        PlayWorldCupClick();
    }
    /// <summary>
    /// Same 1000-coin check as Continue1000CoinsClick but without the achievement update. On
    /// failure it does not hide other panels before showing the not-enough-coins panel.
    /// </summary>
    public void ContinueWorldCup()
    {
        if (DataManager.TotalCoins >= 1000)
        {
            GameManager.ContinueGame();
            DataManager.ReduceTotalCoin(1000);
            MasterAudio.PlaySound("BuySuccessful");
            GameStateManager.EnterGameState(GameState.Playing);
            MenuStateManager.EnterMenuState(MenuState.GamePlayingMenu);
        }
        else
        {
            MenuStateManager.EnterMenuState(MenuState.None);
            SubPanelManager.Instance.ShowPanel(SubPanel.NotEnoughCoins);
        }
    }
    /// <summary>
    /// Saved progress is loaded before CurrentState is read, so the branch sees the stored stage.
    /// TeamPlay01 to TeamPlay03 show the group ranking screen, and any other state shows the
    /// bracket screen with its tree sprites.
    /// </summary>
    public void ContinueWorldCupTrip()
    {
        SubPanelManager.Instance.HideAllPanel();
        WorldCupManager.LoadProcessData();
        if (WorldCupManager.CurrentState == WorldCupProcessState.TeamPlay01
            || WorldCupManager.CurrentState == WorldCupProcessState.TeamPlay02
            || WorldCupManager.CurrentState == WorldCupProcessState.TeamPlay03
            )
        {
            MenuStateManager.EnterMenuState(MenuState.GameWinWorldCup01);
            WorldCupManager.SetTeamRankSprite();
            
        }
        else
        {
            MenuStateManager.EnterMenuState(MenuState.GameWinWorldCup02);
            WorldCupManager.SetTreeSprites();
        }
    }
    #endregion

    /// <summary>
    /// Shares first, then closes panels and returns the menu to MenuStateManager.lastState.
    /// </summary>
    public void YesClickShareToFacebook()
    {
        Btn_FacebookShareImage.Instance.ShareImageToFacebook();
        SubPanelManager.Instance.HideAllPanel();
        MenuStateManager.EnterMenuState(MenuStateManager.lastState);
    }
}
