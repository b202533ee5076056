// The engine's part: the Logo and Game scenes the game's scripts expect, built in code, with every
// inspector field they read set and every name, tag, pool prefab and resource they look up.
// Art is a blank placeholder object.
using System;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;

public static class Scenes
{
	/// <summary>The panels, sub-panels and pop-ups `look` reports when they show.</summary>
	public static readonly List<GameObject> screens = new List<GameObject>();

	/// <summary>
	/// Pools builds one kicker prefab per name and Store one player item per name, so both follow
	/// this order: index 0 becomes "Player_01_Algeria" and index 11 becomes "Player_12_Palandin".
	/// </summary>
	static readonly string[] players = { "Algeria", "Santa", "Soldier", "Gorilla", "RedSamurai", "Robot", "Skeleton", "SwordGirl", "Girl", "BusinessMan", "FootballPlayer", "Palandin" };
	/// <summary>
	/// Balls sets both the ball model prefabs and the soccer store grid, Gloves sets the glove
	/// prefabs and the gloves grid, and Stadiums sets the stadium resources and the stadium grid,
	/// so each count stays in step across the scene.
	/// </summary>
	const int Balls = 12, Gloves = 6, Stadiums = 5;
	/// <summary>
	/// Each product becomes a Buy_ object in the More Coins menu, whose product id is a fixed
	/// prefix followed by this name.
	/// </summary>
	public static readonly string[] Products = { "10000coins", "25000coins", "50000coins", "100000coins", "150000coins", "250000coins", "500000coins", "1000000coins", "removead", "unlockall" };

	public static void Register()
	{
		// Program calls this before loading Logo; each name is tied to the method that builds that
		// scene.
		Host.RegisterScene("Logo", Logo);
		Host.RegisterScene("Game", Game);
	}

	static void Logo()
	{
		GameObject go = Obj("LogoManager", null);
		LogoManager logo = go.AddComponent<LogoManager>();
		logo.myAudio = go.AddComponent<AudioSource>();
		// At 44100 samples a second, 88200 samples on one channel make a two-second clip.
		logo.logoSound = AudioClip.Create("Logo", 88200, 1, 44100, false);
		// Game is the other name Register ties to a builder.
		logo.nextLevelName = "Game";
	}

	static void Game()
	{
		// screens is static and outlives a scene, so it is emptied first; otherwise the panels of
		// an earlier load would stay listed beside the new ones.
		screens.Clear();
		// The pooled prefabs and loadable resources are made before any manager is added below.
		Pools();
		Resource();

		GameObject cameraGroup = Obj("CameraGroup", null);
		cameraGroup.AddComponent<WHCameraRandomShaker>();
		// The MainCamera tag makes this Camera.main, which Look uses to turn ball and glove
		// positions into screen pixels.
		GameObject mainCamera = Obj("Main Camera", cameraGroup.transform, "MainCamera");
		// AutoAdjust reads the Camera on its own object when it wakes, so the Camera is added
		// first.
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AutoAdjust>();
		cameraGroup.transform.position = new Vector3(0, 1.4f, -96.8f);
		Transform ui = Obj("UICamera", null, "UICamera").transform;
		Transform particles = Obj("ParticleCamera", null, "ParticleCamera").transform;
		Obj("CameraManager", null).AddComponent<CameraManager>().CameraGroup = cameraGroup;

		Obj("SettingDefaultLanguage", null).AddComponent<SettingDefaultLanguage>();
		Obj("GameManager", null).AddComponent<GameManager>();
		Obj("GameStateManager", null).AddComponent<GameStateManager>();
		Obj("DataManager", null).AddComponent<DataManager>();
		Obj("ButtonManager", null).AddComponent<ButtonManager>();
		Obj("TouchManager", null).AddComponent<TouchManager>();
		Obj("StadiumManager", null).AddComponent<StadiumManager>();
		Obj("IAPManager", null).AddComponent<IAPManager>();
		Obj("SoccerSpawnPoint", null).transform.position = new Vector3(0, 0.11f, -83);
		// The target is registered with the host as a prefab, like every object Art makes.
		Obj("SoccerManager", null).AddComponent<SoccerManager>().target = Art("Target");
		Display(ui, particles);

		MenuStateManager menus = Obj("MenuStateManager", null).AddComponent<MenuStateManager>();
		// MainMenu is the only panel built active; each named button is made as a bare child of
		// its Content.
		menus.mainMenu = Panel("MainMenu", true, "BtnMoreGame", "BtnUCBrowser", "BtnAchievement", "BtnLeaderboard", "BtnExitGame");
		menus.gameModeMenu = Panel("GameModeMenu");
		menus.settingsMenu = Panel("SettingsMenu");
		menus.pauseMenu = Panel("PauseMenu");
		menus.playingMenu = Panel("GamePlayingMenu");
		menus.gameOverMenu = Panel("GameOverMenu");
		menus.weaponMenu = Panel("WeaponMenu");
		menus.storeMenu = Panel("StoreMenu");
		menus.moreCoinsMenu = Panel("MoreCoinsMenu", false, "RestoreButton");
		menus.freeCoinsMenu = Panel("FreeCoinsMenu");
		menus.loadingMenu = Panel("LoadingMenu");
		menus.teamSelectionMenu = Panel("TeamSelectionMenu");
		menus.stadiumSelectionMenu = Panel("StadiumSelectionMenu");
		menus.timeSelectionMenu = Panel("TimeSelectionMenu");
		menus.worldCupWin01Menu = Panel("GameWinWorldCup01", false, "NextButton");
		menus.worldCupWin02Menu = Panel("GameWinWorldCup02", false, "NextButton");
		menus.worldCupGameLoseMenu = Panel("WorldCupGameOver");
		// Find looks the button up under Content by the name passed to Panel; a name that differs
		// gives a null Transform, and reading its gameObject throws.
		Find(menus.mainMenu, "BtnMoreGame").AddComponent<BtnMoreGame>();
		Find(menus.mainMenu, "BtnUCBrowser").AddComponent<BtnUCBrowser>();
		Find(menus.mainMenu, "BtnAchievement").AddComponent<BtnAchievement>();
		Find(menus.mainMenu, "BtnLeaderboard").AddComponent<BtnLeaderboard>();
		Find(menus.mainMenu, "BtnExitGame").AddComponent<BtnExitGame>();
		Find(menus.moreCoinsMenu, "RestoreButton").AddComponent<Btn_Restore>();
		foreach (string product in Products)
		{
			// For "10000coins" this makes Buy_10000coins under the menu's Content, and its product
			// id ends in "10000coins".
			Obj("Buy_" + product, Content(menus.moreCoinsMenu)).AddComponent<Btn_Purchase>().productId = "com.garrarix.worldcup2014." + product;
		}
		Find(menus.worldCupWin01Menu, "NextButton").AddComponent<Control_BtnNext>();
		Find(menus.worldCupWin02Menu, "NextButton").AddComponent<Control_BtnNext>();
		Data(menus.playingMenu, DataLabel.Score, DataLabel.Lives, DataLabel.TotalCoins, DataLabel.ComboCount, DataLabel.TimeLeft);
		// One list serves both the game-over panel and the World Cup loss panel, so they show the
		// same results.
		DataLabel[] results = { DataLabel.Score, DataLabel.GoalSave, DataLabel.MissedBall, DataLabel.SaveRatio, DataLabel.MaxComboCount, DataLabel.CleanSave, DataLabel.CollectedCoins, DataLabel.TotalKick };
		Data(menus.gameOverMenu, results);
		Data(menus.worldCupGameLoseMenu, results);
		Data(menus.storeMenu, DataLabel.TotalCoins);
		Data(menus.worldCupWin01Menu, DataLabel.CurrentCountry, DataLabel.CountryIndex);

		SubPanels();
		Store(Content(menus.storeMenu));
		Teams(Content(menus.teamSelectionMenu));
		Languages(Content(menus.settingsMenu));
		WorldCup(Content(menus.worldCupWin01Menu), Content(menus.worldCupWin02Menu));
		Bonus();
		Achievements();

		GameObject note = Obj("Notification", null);
		note.AddComponent<Notification>();
		GameObject message = Obj("Message", note.transform);
		message.AddComponent<UILabel>();
		TweenPosition slide = message.AddComponent<TweenPosition>();
		// The message waits at y 400 with its tween disabled; once the tween is enabled it slides
		// to y 300 over 0.3 seconds.
		slide.from = new Vector3(0, 400, 0);
		slide.to = new Vector3(0, 300, 0);
		slide.duration = 0.3f;
		slide.enabled = false;
		// The message is put where the tween begins, so nothing jumps when the slide starts.
		message.transform.localPosition = slide.from;
	}

	static void Pools()
	{
		SpawnPool pool = PoolManager.Pools.Create("Pool");
		for (int i = 0; i < players.Length; i++)
		{
			// The {0:00} format pads the number to two digits, so i 0 gives "Player_01_Algeria".
			GameObject kicker = Prefab(pool, string.Format("Player_{0:00}_{1}", i + 1, players[i]));
			Obj("Body", kicker.transform).AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material("Kicker");
		}
		foreach (string name in new[] { "Soccer_Normal_New", "Soccer_AddLife_New", "Soccer_Fake_New" })
		{
			GameObject ball = Prefab(pool, name);
			// Look lists as a ball any visible object with a Soccer component.
			ball.tag = "Soccer";
			ball.AddComponent<Soccer>();
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<SphereCollider>().radius = 0.11f;
		}
		for (int i = 0; i < Balls; i++)
		{
			Prefab(pool, "SoccerModel_" + i);
			// Only indexes 8 to 11 get a fire prefab, so four fire effects are made: Fire8 to
			// Fire11.
			if (i >= 8) Prefab(pool, "Fire" + i).AddComponent<ConstrainSimple>();
		}
		for (int i = 1; i <= Gloves; i++)
		{
			GameObject gloves = Prefab(pool, "Gloves_0" + i + "_GRP");
			// Look lists as gloves any visible object with this tag.
			gloves.tag = "Gloves";
			gloves.AddComponent<GlovesMove>();
			gloves.AddComponent<GlovesRotate>();
			gloves.AddComponent<GlovesHit>();
			gloves.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.3f);
			gloves.AddComponent<WHCameraRandomShaker>();
		}
		GameObject shadow = Prefab(pool, "Gloves_Shadow");
		shadow.AddComponent<Renderer>().sharedMaterial = new Material("Shadow");
		shadow.AddComponent<GloveShadow>();
		shadow.AddComponent<GloveShadowConstrain>();
		FadeInOutParticle fade = Prefab(pool, "Particle_Falling_Coins").AddComponent<FadeInOutParticle>();
		fade.fadeInDuration = 0.5f;
		fade.fadeOutTime = 3;
		fade.fadeOutDuration = 1;
		GameObject coins = Obj("Coins", fade.transform);
		coins.AddComponent<ParticleSystem>();
		coins.AddComponent<Renderer>().sharedMaterial = new Material("Coins");
		// Reading sharedMaterial back returns the Coins material just set, and the tint is grey at
		// half alpha.
		coins.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
		Prefab(pool, "SimpleHitEffect");

		SpawnPool uiPool = PoolManager.Pools.Create("UI");
		foreach (string name in new[] { "Label_Slogon_GRP", "Label_Combo_GRP", "Label_Go_GRP", "Label_Float_GRP", "Coin_Float_GRP", "Label_VS_GRP" })
		{
			GameObject label = Prefab(uiPool, name);
			label.tag = "Label";
			// Fading returns the TweenAlpha on the child, so the UILabel goes on that same child
			// and not on the pooled root.
			Fading(Obj("Label", label.transform)).gameObject.AddComponent<UILabel>();
		}
		foreach (string name in new[] { "PropsBall_Banana", "PropsBall_ThunderBall", "PropsBall_CornerBall", "PropsBall_RealFake", "PropsBall_3Balls" })
		{
			GameObject icon = Prefab(uiPool, name);
			// Each prop icon's sprite carries its prefab's name, such as "PropsBall_Banana".
			icon.AddComponent<UISprite>().spriteName = name;
			Fading(icon);
			icon.AddComponent<PropsIcon>();
		}
	}

	static TweenAlpha Fading(GameObject go)
	{
		// Only the end value and length are set: the alpha goes to 0 over 1.5 seconds.
		TweenAlpha fade = go.AddComponent<TweenAlpha>();
		fade.to = 0;
		fade.duration = 1.5f;
		return fade;
	}

	static void Resource()
	{
		foreach (string country in DataManager.countryNames)
		{
			// One material per country, loadable from a path ending in that country's name.
			Host.RegisterResource("Prefabs/PlayerMaterial/" + country, new Material(country));
		}
		for (int i = 1; i <= Stadiums; i++)
		{
			// Stadiums 5 gives Stadium01 to Stadium05.
			Host.RegisterResource("Prefabs/Stadiums/Stadium0" + i, Art("Stadium0" + i));
		}
	}

	static void Display(Transform ui, Transform particles)
	{
		DisplayManager display = Obj("DisplayManager", null).AddComponent<DisplayManager>();
		Dictionary<string, object> prefabs = new Dictionary<string, object>
		{
			{ "textLabel", LabelArt("TextLabel") }, { "comboLabel", LabelArt("ComboLabel") },
			{ "addCoinsLabel", LabelArt("AddCoinsLabel") }, { "addLifeLabel", LabelArt("AddLifeLabel") },
			{ "bananaSprite", SpriteArt("Banana") }, { "thunderSprite", SpriteArt("Thunder") },
			{ "cornerBallSprite", SpriteArt("CornerBall") }, { "threeBallSprite", SpriteArt("ThreeBall") },
			{ "realFakeSprite", SpriteArt("RealFake") }, { "levelUpSprite", SpriteArt("LevelUp") },
			{ "readySprite", SpriteArt("Ready") }, { "goSprite", SpriteArt("Go") },
			{ "sloganSprite", LabelArt("Slogan") }, { "unlockSprite", new[] { SpriteArt("Unlock0"), SpriteArt("Unlock1") } },
			{ "moneyUnlockSprite", LabelArt("MoneyUnlock") }, { "labelParent", ui }, { "particleCameraTrans", particles },
		};
		// Each key must exactly match a non-public instance field of DisplayManager; a name that
		// differs makes GetField return null and SetValue throw.
		foreach (KeyValuePair<string, object> field in prefabs)
		{
			typeof(DisplayManager).GetField(field.Key, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(display, field.Value);
		}
	}

	/// <summary>A label that shows each value, with its script, in the panel.</summary>
	static void Data(PanelControl panel, params DataLabel[] values)
	{
		foreach (DataLabel value in values)
		{
			// Each label is named after its value, so DataLabel.Score gives "Score", and
			// Control_DataLabel on it keeps its text current.
			GameObject label = Obj(value.ToString(), Content(panel));
			label.AddComponent<UILabel>();
			label.AddComponent<Control_DataLabel>().dataLabel = value;
		}
	}

	static void SubPanels()
	{
		SubPanelManager sub = Obj("SubPanelManager", null).AddComponent<SubPanelManager>();
		// Each pop-up starts inactive and is added to screens, so look reports it only once it is
		// shown.
		sub.subPanelNotEnoughCoins = Popup("NotEnoughCoins");
		sub.subPanelBackToMainMenu = Popup("BackToMainMenu");
		sub.subPanelRestartGame = Popup("RestartGame");
		sub.subPanelAskForLogin = Popup("AskForLogin");
		sub.subPanelContinueWorldCup = Popup("ContinueWorldCup");
		sub.subPanelShareImageToFacebook = Popup("ShareImageToFacebook");
		sub.subPanelShareImageToFacebook.AddComponent<Btn_FacebookShareImage>();
	}

	static void Store(Transform menu)
	{
		StoreManager store = Obj("StoreManager", null).AddComponent<StoreManager>();
		// The item at index i costs i times the base price: soccer item 3 costs 1500 coins, and
		// index 0 of every grid costs nothing and starts bought.
		store.soccerGrid = Carousel("SoccerGrid", menu, Balls, i => Item(i, "Soccer", 500));
		store.playerGrid = Carousel("PlayerGrid", menu, players.Length, i => Item(i, "Player", 1000));
		store.ballGrid = Carousel("GlovesGrid", menu, Gloves, i => Item(i, "Gloves", 800));
		store.stadiumGrid = Carousel("StadiumGrid", menu, Stadiums, i => Item(i, "Stadium", 2000));
		store.unlockPanel = Popup("UnlockPanel", menu);
		store.buyCoinsPanel = Popup("BuyCoinsPanel", menu);
		store.warningPanel = Popup("WarningPanel", menu);
	}

	static GameObject Item(int i, string kind, int price)
	{
		// Item 7 of kind Soccer is named "007_Soccer", and its sprite takes the same name.
		GameObject item = new GameObject(string.Format("{0:000}_{1}", i, kind));
		item.AddComponent<UISprite>().spriteName = item.name;
		StoreItemScript script = item.AddComponent<StoreItemScript>();
		script.coins = price * i;
		script.isBought = i == 0;
		Obj("Locker", item.transform).AddComponent<UISprite>().spriteName = "Locker";
		Obj("CoinLabel", item.transform).AddComponent<UILabel>();
		return item;
	}

	static void Teams(Transform menu)
	{
		TeamSelectionManager teams = Obj("TeamSelectionManager", null).AddComponent<TeamSelectionManager>();
		// Each country item takes its name and sprite from countryNames and its label key from
		// countryLabelKey at the same index, so countryLabelKey needs at least as many entries.
		teams.myCenterOnChild = Carousel("CountryGrid", menu, DataManager.countryNames.Length, i =>
		{
			GameObject country = new GameObject(DataManager.countryNames[i]);
			country.AddComponent<UISprite>().spriteName = DataManager.countryNames[i];
			country.AddComponent<UICenterOnClick>();
			Localized(country.transform, DataManager.countryLabelKey[i]);
			return country;
		});
		// The scroll view and its control go on the same grid object as the centering script.
		teams.myScrollView = teams.myCenterOnChild.gameObject.AddComponent<UIScrollView>();
		teams.myCenterOnChild.gameObject.AddComponent<ScrollViewControl>();
	}

	static void Languages(Transform menu)
	{
		LanguageSelect select = Obj("LanguageSelect", null).AddComponent<LanguageSelect>();
		select.centeronchild = Carousel("LanguageGrid", menu, Localization.knownLanguages.Length, i =>
		{
			// Items are named "00_languageItem", "01_languageItem" and so on, one for each known
			// language.
			GameObject item = new GameObject(string.Format("{0:00}_languageItem", i));
			item.AddComponent<SelectLanguage>();
			Obj("UILabel", item.transform).AddComponent<UILabel>();
			return item;
		});
		// The grid transform is the one that carries centeronchild.
		select.languageGrid = select.centeronchild.transform;
	}

	static void WorldCup(Transform groups, Transform tree)
	{
		GameObject rank = Obj("RankSprites", groups);
		// The group stage panel gets four rank flags, Rank0 to Rank3.
		for (int i = 0; i < 4; i++) Flag("Rank" + i, rank.transform);
		rank.AddComponent<Control_RankSprites>();
		GameObject vs = Obj("TeamVSSprites", groups);
		Flag("Player", vs.transform);
		Flag("Opponent", vs.transform);
		vs.AddComponent<Control_TeamVSSprites>();

		Control_TreeSprites control = Obj("TreeSprites", tree).AddComponent<Control_TreeSprites>();
		// The knockout tree halves each round, from 16 teams to the single winner.
		control.team16Sprites = Round("Teams16", control.transform, 16);
		control.team8Sprites = Round("Teams8", control.transform, 8);
		control.team4Sprites = Round("Teams4", control.transform, 4);
		control.team2Sprites = Round("Teams2", control.transform, 2);
		control.winnerSprite = Round("Winner", control.transform, 1);
		GameObject won = Obj("WinLabel", tree);
		won.AddComponent<UILabel>().text = "World Champion!";
		won.AddComponent<Control_WinLabel>();
	}

	static GameObject Round(string name, Transform parent, int teams)
	{
		GameObject round = Obj(name, parent);
		// Slots are named after the round with an index, so Teams8 gets Teams8_0 to Teams8_7.
		for (int i = 0; i < teams; i++) Obj(name + "_" + i, round.transform).AddComponent<UISprite>();
		return round;
	}

	static void Flag(string name, Transform parent)
	{
		GameObject flag = Obj(name, parent);
		flag.AddComponent<UISprite>();
		// The flag's Name label is given a null key.
		Localized(flag.transform, null);
	}

	static void Localized(Transform parent, string key)
	{
		GameObject label = Obj("Name", parent);
		label.AddComponent<UILabel>();
		label.AddComponent<UILocalize>().key = key;
	}

	static void Bonus()
	{
		RandomCoinsManager_1num bonus = Obj("RandomCoinsManager_1num", null).AddComponent<RandomCoinsManager_1num>();
		// The bonus panel sits under the manager's own object and starts inactive like every
		// pop-up.
		bonus.UIRoot = Popup("BonusPanel", bonus.transform);
		bonus.firstUILabel = Obj("Digit", bonus.UIRoot.transform).AddComponent<UILabel>();
		bonus.thirdUILabel = Obj("BestCombo", bonus.UIRoot.transform).AddComponent<UILabel>();
		bonus.finalNumUILabel = Obj("BonusCoins", bonus.UIRoot.transform).AddComponent<UILabel>();
		bonus.okButton = Obj("OKButton", bonus.UIRoot.transform);
		bonus.timeInterval = 2;
	}

	static void Achievements()
	{
		GameObject panel = Obj("AchievementPanel", null);
		// The panel is listed in screens but hidden by scale rather than by SetActive, and Visible
		// treats a zero scale as hidden.
		screens.Add(panel);
		panel.AddComponent<Control_ACH_Label>();
		panel.AddComponent<Btn_ShowHidePanel>();
		for (int i = 0; i < 3; i++)
		{
			// Three achievements with three labels each make nine labels, from Achievement0Name to
			// Achievement2Reward.
			foreach (string part in new[] { "Name", "Progress", "Reward" }) Obj("Achievement" + i + part, panel.transform).AddComponent<UILabel>();
		}
		panel.transform.localScale = Vector3.zero;
	}

	static GameObject Obj(string name, Transform parent, string tag = null)
	{
		GameObject go = new GameObject(name);
		// The tag is set only when one is given, and a null parent leaves the object at the root.
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	static GameObject Prefab(SpawnPool pool, string name)
	{
		GameObject go = Art(name);
		// The pool holds the prefab under its own name, so building a second prefab with that name
		// replaces the first.
		pool.prefabs[name] = go.transform;
		return go;
	}

	static GameObject Art(string name) { return Host.Prefab(new GameObject(name)); }

	static GameObject LabelArt(string name)
	{
		GameObject go = Art(name);
		Obj("Label", go.transform).AddComponent<UILabel>();
		return go;
	}

	static GameObject SpriteArt(string name)
	{
		GameObject go = Art(name);
		go.AddComponent<UISprite>().spriteName = name;
		return go;
	}

	/// <summary>A menu panel, hidden unless shown: its buttons and labels sit in the one element, Content.</summary>
	static PanelControl Panel(string name, bool shown = false, params string[] buttons)
	{
		GameObject go = Obj(name, null);
		screens.Add(go);
		PanelControl panel = go.AddComponent<PanelControl>();
		// 13230 samples at 44100 a second make a 0.3-second clip.
		panel.flySound = AudioClip.Create("Fly", 13230, 1, 44100, false);
		GameObject content = Obj("Content", go.transform);
		// Content is the panel's only element; Content and Find read elements[0], so they depend
		// on that.
		panel.elements = new[] { content.AddComponent<UIElementControl>() };
		foreach (string button in buttons) Obj(button, content.transform);
		// The panel is activated or deactivated only after its Content and buttons exist.
		go.SetActive(shown);
		return panel;
	}

	static Transform Content(PanelControl panel) { return panel.elements[0].transform; }
	static GameObject Find(PanelControl panel, string name) { return Content(panel).Find(name).gameObject; }

	static GameObject Popup(string name, Transform parent = null)
	{
		GameObject go = Obj(name, parent);
		screens.Add(go);
		// A pop-up starts inactive and is added to screens for look to report.
		go.SetActive(false);
		return go;
	}

	static UICenterOnChild Carousel(string name, Transform parent, int count, Func<int, GameObject> item)
	{
		GameObject grid = Obj(name, parent);
		grid.AddComponent<UIGrid>();
		// Items are built in index order and parented under the grid, so the grid's child order
		// matches the indexes.
		for (int i = 0; i < count; i++) item(i).transform.parent = grid.transform;
		// UICenterOnChild is added after its children are in place, and returned for the caller to
		// keep.
		return grid.AddComponent<UICenterOnChild>();
	}
}
