/*
 * Drives the Game scene through GameTest's host commands to check single features: the language
 * carousel, achievement rewards, sharing, store links per build, glove control, camera shake,
 * screenshot and particle keys, the special ball styles, the add-life ball and small helper
 * components. Each test starts from the fresh statics and empty PlayerPrefs that GameTest's
 * constructor restores. Load's seed fixes which balls come, so several tests pick a seed under
 * which the event they wait for happens in time. Output captures what the stub services print, and
 * the tests then assert on those lines. Keep plays as a keeper until a condition holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FeatureTests : GameTest
{
	[Fact]
	public void TheSettingsCarouselAndALanguageButtonChangeAndSaveTheLanguage()
	{
		Load();
		// The short wait runs frames before the first line of Look is read to see which screens
		// are open.
		Run("click ButtonManager SettingsClick", "wait 0.1");
		Assert.True(Showing("SettingsMenu"));
		// English is the start language because GameTest sets the host's system language to
		// English and leaves no saved Language preference.
		Assert.Contains("label 00_languageItem/UILabel: ENGLISH", Commands.Look());
		// Centring the fourth carousel item switches the live language and saves it at once. It
		// also relabels the achievement rows that already exist, with no reload.
		Run("center LanguageGrid 03_languageItem");
		Assert.Equal("Deutsch", Localization.language);
		Assert.Equal("Deutsch", PlayerPrefs.GetString("Language"));
		Assert.Equal("5 Bälle fangen", Find("Achievement0Name").GetComponent<UILabel>().text);
		// A direct click on an item also selects and saves it. The saved value is the language's
		// display name as the game stores it.
		Run("click 01_languageItem");
		Assert.Equal("FRANÇAISE", PlayerPrefs.GetString("Language"));
		// The country names on the team selection screen show that the French language carried
		// into the Endless flow.
		Run("click ButtonManager BackClick", "click ButtonManager PlayEndlessClick");
		Assert.Contains("label Algeria/Name: Algérie", Commands.Look());
	}

	[Fact]
	public void UnfinishedAchievementsAreListedBeforeAMatchAndEachPaysItsRewardOnce()
	{
		Load();
		// The store's next button leads to a panel listing unfinished achievements. Each row shows
		// its name, progress as done/target and its reward.
		Run("click ButtonManager PlayArcadeClick", "click StoreManager OnNextButtonClick");
		string look = Commands.Look();
		Assert.Contains("label AchievementPanel/Achievement0Name: Caught 5 Soccer Balls", look);
		Assert.Contains("label AchievementPanel/Achievement0Progress: 0/5", look);
		Assert.Contains("label AchievementPanel/Achievement0Reward: Get 5 coin", look);
		Assert.Contains("label AchievementPanel/Achievement2Name: Get First World Cup", look);

		Run("click ButtonManager BackToManiMenuClick", "click ButtonManager PlayTimelimitedClick");
		// Choosing one minute completes achievement 04 on its own, and the stub service prints the
		// 100% report. The 20 coins in TotalCoins are that achievement's reward.
		string done = Output("click ButtonManager OneMinuteClick");
		Assert.Contains("Achievement GOOGLE_PLAY_ACHIEVEMENT_ID_04: 100%", done);
		Assert.Equal(20, DataManager.TotalCoins);
		// Picking one minute again gives no report and no more coins, so a finished achievement
		// pays only once.
		Run("click ButtonManager BackToManiMenuClick", "click ButtonManager PlayTimelimitedClick");
		Assert.DoesNotContain("Achievement", Output("click ButtonManager OneMinuteClick"));
		Assert.Equal(20, DataManager.TotalCoins);
	}

	[Fact]
	public void CatchesCombosAndCoinsAdvanceTheirAchievementsAndAFinishedRowStaysFinished()
	{
		Load(5);
		StartArcade();
		// Seed 5 gives a ball sequence that the scripted keeper can catch five times in a row
		// within 60 s.
		string played = Output(() => Keep(() => Combo.Count == 5, 60));
		foreach (string id in new[] { "01", "06", "12" })
		{
			// Assert.Single fails both when a report is missing and when it is printed twice
			// during the run.
			Assert.Single(played.Split('\n'), line => line == "Achievement GOOGLE_PLAY_ACHIEVEMENT_ID_" + id + ": 100%");
		}
		// Hold First Ball, Hold 3, Caught 5 and Hold 5 pay 10 + 20 + 5 + 100 coins.
		Assert.Equal(DataManager.CollectedCoins + 135, PlayerPrefs.GetInt("Coins"));
		// Achievement2 is now the next unfinished row, the 10-ball one, with the five catches
		// already counted.
		Assert.Equal("Caught 10 Soccer Balls", Find("Achievement2Name").GetComponent<UILabel>().text);
		Assert.Equal("5/10", Find("Achievement2Progress").GetComponent<UILabel>().text);
		// ACH08's progress follows the coins collected in the match.
		Assert.Equal(DataManager.CollectedCoins, AchievementManager.Instance.GetUnfinishedAchievements().First(a => a.RowName == "ACH08").CurrentProgress);

		// The finger goes to the screen corner and lifts, so a ball gets through and the combo
		// drops to zero.
		Run("touch 0 0", "release");
		Until(() => Combo.Count == 0, 30);
		// Catching again prints no achievement lines: rows that are already finished are not
		// reported again.
		Assert.DoesNotContain("Achievement", Output(() => Keep(() => Combo.Count == 1, 30)));
		Assert.DoesNotContain(AchievementManager.Instance.GetUnfinishedAchievements(), a => a.RowName == "ACH06");
		// The saved coin total still shows the same 135-coin surplus, so no reward was paid a
		// second time.
		Assert.Equal(DataManager.CollectedCoins + 135, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void SharingSignsInSharesAndPaysFiveHundredCoins()
	{
		Load();
		// Opening the share panel writes Screenshot.png to the persistent data path before
		// anything is confirmed.
		Run("click ButtonManager FacebookShareClick", "wait 0.2");
		Assert.True(Showing("ShareImageToFacebook"));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Screenshot.png")));
		// Confirming signs in, publishes, shows the success alert, pays 500 coins and returns to
		// the main menu.
		string shared = Output("click ButtonManager YesClickShareToFacebook");
		Assert.Contains("Facebook: signed in", shared);
		Assert.Contains("Facebook: stream.publish", shared);
		Assert.Contains("Alert: Successful | Shared on Facebook: you get 500 coins! | [OK]", shared);
		Assert.Equal(500, DataManager.TotalCoins);
		Assert.True(Showing("MainMenu"));
	}

	[Fact]
	public void LinksOpenTheBuildsStorePagesAndTheAmazonBuildDropsTheServiceButtons()
	{
		Load();
		// In the default build there is no exit button, but the service buttons are present.
		Assert.Null(Find("BtnExitGame"));
		Assert.NotNull(Find("BtnAchievement"));
		string opened = Output("click BtnMoreGame", "click BtnUCBrowser", "click ButtonManager FacebookLikeClick", "click ButtonManager MoreGamesClick");
		// Only the OpenURL lines are compared, as a whole ordered sequence, so the clicks must
		// produce exactly these three in this order.
		Assert.Equal(new[]
		{
			"OpenURL: https://play.google.com/store/apps/developer?id=Selnetix+Games",
			"OpenURL: https://play.google.com/store/apps/details?id=com.selnetixgames.pocketsave",
			"OpenURL: https://www.facebook.com/SelnetixGames",
		}, opened.Split('\n').Where(l => l.StartsWith("OpenURL")));

		// The build type is set before Load so the new scene is built as the Amazon build. The
		// finally block resets it even when an assertion fails.
		AD.adVersion = Version.Amazon;
		try
		{
			Load();
			Assert.Null(Find("BtnAchievement"));
			Assert.Null(Find("BtnLeaderboard"));
			// In the Amazon build each of the three link clicks opens an amazon.com page.
			Assert.Equal(3, Output("click BtnMoreGame", "click BtnUCBrowser", "click ButtonManager MoreGamesClick").Split('\n').Count(l => l.StartsWith("OpenURL: http://www.amazon.com/")));
		}
		finally
		{
			AD.adVersion = Version.Default;
		}
	}

	[Fact]
	public void TheFingerMovesAndTiltsTheGlovesWithinBoundsTheShadowFollowsAndABallHitsThem()
	{
		Load(5);
		StartArcade();
		Transform gloves = GameObject.FindGameObjectWithTag("Gloves").transform;
		Transform shadow = Find("Gloves_Shadow(Clone)").transform;
		// The gloves' centre stops 0.35 short of the screen's half-width, so their edge stays on
		// screen.
		float reach = AutoAdjust.Xmax - 0.35f;
		// Touching the bottom-left corner drives the gloves to their left and lowest limit.
		Run("touch 0 0", "wait 0.1");
		Assert.Equal(-reach, gloves.position.x, 3);
		Assert.Equal(0.33f, gloves.position.y, 3);
		// The tilt grows with the offset from the centre, up to 45 degrees at Xmax. For example,
		// with Xmax 3, reach is 2.65 and the tilt is about 39.75 degrees.
		Assert.Equal(reach / AutoAdjust.Xmax * 45, gloves.eulerAngles.z, 1);
		Assert.Equal(gloves.position.x, shadow.position.x, 3);
		// The shadow copies the gloves' x but stays at a fixed height just above the ground.
		Assert.Equal(0.015f, shadow.position.y, 3);
		Run("touch 1280 720", "wait 0.1");
		Assert.Equal(reach, gloves.position.x, 3);
		Assert.Equal(2.42f, gloves.position.y, 3);
		// Tilting to the right is a negative angle, and eulerAngles reports it in the 0 to 360
		// range, hence 360 minus the tilt.
		Assert.Equal(360 - reach / AutoAdjust.Xmax * 45, gloves.eulerAngles.z, 1);
		Assert.Equal(gloves.position.x, shadow.position.x, 3);

		// A save plays the glove hit sound and spawns a hit effect.
		Assert.Contains("Sound: HitGlove", Output(() => Keep(() => DataManager.GoalSaves > 0, 30)));
		Assert.NotNull(Find("SimpleHitEffect(Clone)"));
	}

	[Fact]
	public void APostAndAGoalShakeTheCameraAndTheTesterShakesOnAClick()
	{
		// Seed 4 makes a ball hit the post within the first 5 s.
		Load(4);
		StartArcade();
		Transform camera = Find("CameraGroup").transform;
		Vector3 home = camera.localPosition;
		Until(() => Balls().Any(b => b.CurrentState == BallState.HitPost), 5);
		// A few frames in, the shaker has moved the camera group off its place.
		Run("wait 0.04");
		Assert.NotEqual(home, camera.localPosition);
		// The shake lasts shorter than half a second, and at its end the camera is put back
		// exactly where it was.
		Run("wait 0.5");
		Assert.Equal(home, camera.localPosition);
		Until(() => Balls().Any(b => b.CurrentState == BallState.Goal), 20);
		Run("wait 0.04");
		Assert.NotEqual(home, camera.localPosition);

		// The new object starts at the origin, so any non-zero local position after the touch
		// shows that the tester's click started a shake.
		GameObject tester = new GameObject("Tester");
		tester.AddComponent<WHCameraRandomShaker>();
		tester.AddComponent<RandomShakeTester>();
		Run("wait 0.1", "touch 10 10", "wait 0.04");
		Assert.NotEqual(Vector3.zero, tester.transform.localPosition);
	}

	[Fact]
	public void QSavesAScreenshotAndWShowsTheFallingCoinsWhichFadeInAndOut()
	{
		Load();
		string path = Path.Combine(Application.persistentDataPath, "Screen1.png");
		// The old file is deleted first, so the existence check proves that this key press wrote
		// it.
		File.Delete(path);
		Run("key Q");
		Assert.True(File.Exists(path));

		Run("key W");
		GameObject coins = Find("Particle_Falling_Coins(Clone)");
		// The falling coins are parented under the particle camera.
		Assert.Equal("ParticleCamera", coins.transform.parent.name);
		Material tint = coins.GetComponentInChildren<ParticleSystem>().renderer.material;
		// Alpha after 0.24 s, 0.74 s, 3.54 s and 5.04 s in total: it rises to a 0.5 peak, falls
		// back, and the effect is then switched off.
		Run("wait 0.24");
		Assert.InRange(tint.GetColor("_TintColor").a, 0.2f, 0.3f);
		Run("wait 0.5");
		Assert.Equal(0.5f, tint.GetColor("_TintColor").a, 2);
		Run("wait 2.8");
		Assert.True(tint.GetColor("_TintColor").a < 0.4f);
		Run("wait 1.5");
		Assert.False(coins.activeSelf);
	}

	/// <summary>Watches each kick of a five-minute match with the gloves idle.</summary>
	[Fact]
	public void SpecialBallsCurveSpeedUpAimAtCornersComeInThreesOrWithAFakeAndAKickWaitsForAllItsBalls()
	{
		Load(1);
		Run("click ButtonManager PlayTimelimitedClick", "click ButtonManager FiveMinutesClick", "click StoreManager OnNextButtonClick", "click ButtonManager HidePanel");
		Until(Playing, 3);
		Vector3 spot = Find("SoccerSpawnPoint").transform.position;
		// A ball counts as just kicked on the first frame its velocity turns non-zero after being
		// zero or unseen, so each kick is examined once.
		Dictionary<Soccer, bool> moving = new Dictionary<Soccer, bool>();
		List<float> threes = new List<float>();
		HashSet<BallStyle> seen = new HashSet<BallStyle>();
		Until(() =>
		{
			Soccer[] balls = Balls();
			// Fake balls are checked on every frame to be always Flying. They never reach a caught
			// or goal state.
			Assert.All(balls.Where(b => b.name == "FakeSoccer"), b => Assert.Equal(BallState.Flying, b.CurrentState));
			foreach (Soccer b in balls)
			{
				bool was = moving.TryGetValue(b, out bool m) && m;
				moving[b] = b.rigidbody.velocity != Vector3.zero;
				if (was || !moving[b]) continue;
				seen.Add(b.Style);
				// Only Banana balls carry a sideways force.
				Assert.Equal(b.Style == BallStyle.Banana, b.BananaForce != 0);
				if (b.Style == BallStyle.ThreeBall) threes.Add(Time.time);
				else if (b.Style == BallStyle.RealFake) Assert.Equal(2, balls.Count(o => o.rigidbody.velocity != Vector3.zero && o.CurrentState == BallState.Flying));
				else Assert.Single(balls);
				// During the first three minutes a Thunder kick beats a force that rises with
				// match time. For example, at 60 s the bar is Lerp(600, 900, 60/360) = 650.
				if (b.Style == BallStyle.Thunder && GameManager.playingTime < 180) Assert.True(b.KickForce > Mathf.Lerp(600, 900, GameManager.playingTime / 360));
				if (b.Style == BallStyle.CornerBall)
				{
					// Extends the kick direction from the spawn spot to the goal plane at z = -94.
					// The point must sit 0.3 inside Xmax on either side and at height 0 or 3.
					Vector3 aim = spot + b.KickDirection * ((-94 - spot.z) / b.KickDirection.z);
					Assert.Equal(AutoAdjust.Xmax - 0.3f, Mathf.Abs(aim.x), 2);
					Assert.True(Mathf.Abs(aim.y) < 0.01f || Mathf.Abs(aim.y - 3) < 0.01f);
				}
				if (b.Style == BallStyle.Banana)
				{
					float vx = b.rigidbody.velocity.x;
					// Running frames inside the condition lets the curve be measured: x velocity
					// grows by BananaForce times the elapsed time, so the force acts as a steady
					// sideways acceleration.
					Run("wait 0.2");
					Assert.Equal(vx + b.BananaForce * 0.2f, b.rigidbody.velocity.x, 1);
				}
			}
			// The loop ends once six different styles have been kicked, or fails after 300 s.
			return seen.Count == 6;
		}, 300);
		// The first three ThreeBall kicks must be spaced 1.0 s apart, after rounding to tenths.
		// Fewer than three kicks give a shorter sequence and fail.
		Assert.Equal(new[] { 1f, 1f }, threes.Take(2).Zip(threes.Skip(1), (a, b) => (float)Math.Round(b - a, 1)));
	}

	[Fact]
	public void TheAddLifeBallCaughtAddsALife()
	{
		Load(2);
		StartArcade();
		// Letting one ball through costs a life, so that a restored life can be seen.
		Run("touch 0 0", "release");
		Until(() => DataManager.Lives < 3, 30);
		// Seed 2 brings an add-life ball within 60 s; holding it brings lives back to three.
		Keep(() => SoccerManager.CurrentBallStyle == BallStyle.AddLife && Balls().Any(b => b.CurrentState == BallState.Hold), 60);
		Assert.Equal(3, DataManager.Lives);
	}

	/// <summary>
	/// Counts the click messages that Button forwards to its target.
	/// </summary>
	class Receiver : MonoBehaviour
	{
		public int downs, ups;
		void OnClickDown() { downs++; }
		void OnClickUp() { ups++; }
	}

	[Fact]
	public void TheHelpersDoTheirWork()
	{
		Load();
		DisplayManager.ShowPropsIcon(BallStyle.Banana, 1.5f);
		UISprite icon = Find("PropsBall_Banana(Clone)").GetComponent<UISprite>();
		// After its 1.5 s, the props icon is switched off and left fully transparent.
		Run("wait 1.6");
		Assert.False(icon.gameObject.activeSelf);
		Assert.Equal(0, icon.alpha);
		// Showing it again reactivates it at full alpha, and then it fades.
		DisplayManager.ShowPropsIcon(BallStyle.Banana, 1.5f);
		Assert.True(icon.gameObject.activeSelf);
		Assert.Equal(1, icon.alpha);
		Run("wait 0.5");
		Assert.True(icon.alpha < 1);

		Notification.Instance.Notify("Saved", 1);
		Transform message = Find("Message").transform;
		Run("wait 0.4");
		Assert.Equal("Saved", message.GetComponent<UILabel>().text);
		// The notification shows its text at y 300 and has moved up to y 400 a second later.
		Assert.Equal(new Vector3(0, 300, 0), message.localPosition);
		Run("wait 1");
		Assert.Equal(new Vector3(0, 400, 0), message.localPosition);

		GameObject helpers = new GameObject("Helpers");
		helpers.AddComponent<Rotate>();
		helpers.AddComponent<DoNotDestroy>();
		Receiver receiver = new GameObject("Receiver").AddComponent<Receiver>();
		Button button = new GameObject("Button").AddComponent<Button>();
		button.target = receiver.gameObject;
		// One press and one release on the button reach the target exactly once each.
		button.SendMessage("OnMouseDown");
		button.SendMessage("OnMouseUp");
		Assert.Equal((1, 1), (receiver.downs, receiver.ups));
		GameObject hint = new GameObject("Hint");
		hint.AddComponent<HintPoint>();
		GameObject follower = new GameObject("Follower");
		follower.AddComponent<ConstrainSimple>().target = receiver.transform;
		Run("wait 1.9");
		// A destroyed Unity object compares as false: the hint still exists at 1.9 s and is gone
		// 0.2 s later.
		Assert.True(hint);
		Assert.True(helpers.transform.localEulerAngles.y > 0);
		receiver.transform.position = new Vector3(2, 1, 3);
		Run("wait 0.2");
		Assert.False(hint);
		// The follower copies the target's x and z but holds y at 0.015.
		Assert.Equal(new Vector3(2, 0.015f, 3), follower.transform.position);

		new GameObject("Test").AddComponent<test>();
		Assert.Contains("Ads: mediation test suite", Output("wait 0.02"));
		// Reloading the scene leaves the object with DoNotDestroy alive.
		Load();
		Assert.True(helpers);
	}
}
