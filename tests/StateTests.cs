/*
 * Exercises the game's own managers end to end on a simulated engine: each test builds tagged menu
 * prefabs and component objects, drives state changes or button handlers, advances time with
 * Engine.Frame or Engine.Run, and then asserts on tag counts, GameManager state, played clip
 * names, logs and UserPrefs. The helpers work as a set. Menu and Popup put tagged objects in the
 * scene. Count checks them by tag. Sounds gives SoundManager clips whose names encode their role,
 * so Last can name the effect that played. Reopen checks persistence by restarting and reading
 * UserPrefs back.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using GS = GameManager.GameState;
using SS = GameManager.SoundState;

/// <summary>
/// Game state, menus, pop-ups, saving and sounds (jobs M01..M13), through the managers the game makes itself.
/// </summary>
public class StateTests : EngineTest
{
	/// <summary>
	/// Loads a prefab from the uGUIMenus folder and tags it, with the tag defaulting to the prefab
	/// name, so Count can find it later; pass a tag where the game looks for one that differs from
	/// the name, as PauseMenu does with LevelExit.
	/// </summary>
	static GameObject Menu(string name, string tag = null)
	{
		GameObject prefab = Engine.Prefab("uGUIMenus/" + name);
		prefab.tag = tag ?? name;
		return prefab;
	}

	/// <summary>
	/// Counts active scene objects by tag, which is how the tests tell that a menu was shown (1) or
	/// removed (0).
	/// </summary>
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	/// <summary>
	/// Makes a bare tagged object holding T, for pop-ups whose handlers are called straight away
	/// and need no prefab content.
	/// </summary>
	static T Popup<T>(string tag) where T : Component => new GameObject(tag) { tag = tag }.AddComponent<T>();

	/// <summary>
	/// Clip names are prefix plus index, so an assertion such as "other3" proves which array slot
	/// was played.
	/// </summary>
	static AudioClip[] Clips(string prefix, int count) => Enumerable.Range(0, count).Select(i => new AudioClip(prefix + i)).ToArray();

	/// <summary>The SoundManager the game makes, with the clips an inspector would give it.</summary>
	static SoundManager Sounds()
	{
		// Uses the instance the game creates, then fills its arrays the way an inspector would;
		// without this the sound calls have nothing to play (see UnassignedClipsPlayNothing).
		SoundManager sound = SoundManager.Instance;
		// One clip per SoundState name, in enum declaration order, so a clip played for a state is
		// named after it, e.g. "MENUSOUND".
		sound.stateSounds = Enum.GetNames(typeof(SS)).Select(n => new AudioClip(n)).ToArray();
		sound.otherSounds = Clips("other", 10);
		sound.playerSounds = Clips("player", 3);
		sound.breakableSounds = Clips("breakable", 2);
		return sound;
	}

	/// <summary>
	/// Gives null when the source has played nothing yet, rather than throwing.
	/// </summary>
	static string Last(AudioSource source) => source.lastPlayed == null ? null : source.lastPlayed.name;

	static GS State => GameManager.Instance.GetCurrentGameState();

	/// <summary>The app closed and opened again: only what was saved is left.</summary>
	static void Reopen()
	{
		// Restart comes before FreshStart so the next asserts read only persisted UserPrefs and
		// not values still held in memory.
		Engine.Restart();
		FreshStart();
	}

	[Fact]
	public void M01_MenuStartOpensPlayerSelectionAndMusic()
	{
		Menu("PlayerSelectionMenu");
		SoundManager sound = Sounds();
		// SwitchScene is expected to start the menu flow on the first frame: the player selection
		// menu is shown, the state is set and looping menu music begins.
		new GameObject("SwitchScene").AddComponent<SwitchScene>();
		Engine.Frame();
		Assert.Equal(1, Count("PlayerSelectionMenu"));
		Assert.Equal(GS.PLAYERSELECTIONMENU, State);
		Assert.Equal("MENUSOUND", sound.music.clip.name);
		Assert.True(sound.music.loop && sound.music.isPlaying);
	}

	[Fact]
	public void M02_MenuButtonsFadeThenSwitchAndLoadGameplay()
	{
		Menu("PlayerSelectionMenu");
		Menu("LevelSelectionMenu");
		SoundManager sound = Sounds();
		// The fade object supplies the CanvasGroup the menu transition animates; its alpha starts
		// at 0 so the fade-in can be measured.
		CanvasGroup fade = new GameObject("Fade").AddComponent<FaddingMenu>().GetComponent<CanvasGroup>();
		fade.alpha = 0;
		PlayerSelectionButtonFunctions buttons = new GameObject("Buttons").AddComponent<PlayerSelectionButtonFunctions>();
		MenuManager.Instance.StartMenu();

		buttons.Play();
		// The click sound plays at once, before any fade time has passed.
		Assert.Equal("BUTTONCLICKSOUND", Last(sound.effects));
		// After 0.45 s the fade is almost opaque (above 0.8), but the menus have not swapped yet;
		// they swap by 0.55 s, and the fade clears to 0 by 1.05 s.
		Engine.Run(0.45f);
		Assert.True(fade.alpha > 0.8f);
		Engine.Run(0.1f);
		Assert.Equal(0, Count("PlayerSelectionMenu"));
		Assert.Equal(1, Count("LevelSelectionMenu"));
		Engine.Run(0.5f);
		Assert.Equal(0f, fade.alpha);

		// Stands in for a locked-level pop-up; Back is expected to destroy it within one frame.
		GameObject locked = new GameObject("Locked") { tag = "LockedLevelScriptCoinVideo" };
		buttons.Back();
		Engine.Frame();
		Assert.True(locked == null);
		Engine.Run(0.5f);
		Assert.Equal(GS.PLAYERSELECTIONMENU, State);
		Assert.Equal(1, Count("PlayerSelectionMenu"));
		Assert.Equal(0, Count("LevelSelectionMenu"));

		// The first Play returns to level selection; the second, from level selection, starts the
		// async load of gameplay scene index 2.
		buttons.Play();
		Engine.Run(0.6f);
		buttons.Play();
		Engine.Run(0.6f);
		Assert.True(MenuManager.loadingCalled);
		Assert.True(MenuManager.Instance.async.isDone);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void M03_LoadingScreensShowTheLoadProgress()
	{
		GameObject ui = new GameObject("Loading");
		ui.SetActive(false);
		LoadingScreen screen = ui.AddComponent<LoadingScreen>();
		screen.loadingProgressBar = ui.AddComponent<Image>();
		screen.loadingTextLabel = ui.AddComponent<Text>();
		LoadingController controller = ui.AddComponent<LoadingController>();
		controller.foregroundImage = new GameObject("Bar").AddComponent<Image>();
		controller.loadingText = new GameObject("Percent").AddComponent<Text>();
		LoadingMenuAdLabel label = ui.AddComponent<LoadingMenuAdLabel>();
		label.AdText = new GameObject("AdText").AddComponent<Text>();
		label.labelBG = new GameObject("AdBG");
		// Puts the menu in level selection and advances it, so the next switch path is the one
		// that shows loading.
		GameManager.Instance.ChangeState(GS.LEVELSELECTIONMENU);
		MenuManager.Instance.SwitchNextMenu();
		// Activated only after setup so the components start with their fields already assigned.
		ui.SetActive(true);

		Engine.Frame();
		Engine.Frame();
		// After two frames the simulated load reports 0.3, which shows as fill 0.3 and the text
		// "30%" on both screens.
		Assert.Equal(0.3f, screen.loadingProgressBar.fillAmount, 3);
		Assert.Equal("30%", screen.loadingTextLabel.text);
		Assert.Equal("30%", controller.loadingText.text);
		Assert.True(label.labelBG.activeSelf);
		Assert.Equal("Any Purchase will remove ads", label.AdText.text);
	}

	[Fact]
	public void M04_StateChangesSwapPopups()
	{
		// Each tuple is the state, the prefab to load and the tag the game searches for; PauseMenu
		// is the one case where the prefab and tag differ.
		var popups = new[]
		{
			(GS.CRASHED, "LevelCrash", "LevelCrash"), (GS.LEVELSKIP, "LevelSkip", "LevelSkip"),
			(GS.OUTOFCOINS, "LevelOutOfCoins", "LevelOutOfCoins"), (GS.TIMEOVER, "LevelOutOfFuel", "LevelOutOfFuel"),
			(GS.LEVELSETTINGS, "LevelSettings", "LevelSettings"), (GS.PAUSEMENU, "PauseMenu", "LevelExit"),
			(GS.STORE, "StoreMenu", "StoreMenu"), (GS.EPISODEUNLOCK, "LevelUnlockEpisode", "LevelUnlockEpisode"),
			(GS.UNLOCKALLLEVELS, "UnlockAllLevels", "UnlockAllLevels"), (GS.THANKYOU, "LevelThankyou", "LevelThankyou"),
		};
		string previous = null;
		foreach (var (state, prefab, tag) in popups)
		{
			Menu(prefab, tag);
			GameManager.Instance.ChangeState(state);
			Engine.Frame();
			Assert.Equal(1, Count(tag));
			// Entering each state must remove the previous state's pop-up, so exactly one pop-up
			// exists at each step.
			Assert.True(previous == null || Count(previous) == 0);
			previous = tag;
		}
		// Re-entering STORE after THANKYOU leaves neither pop-up, because no fresh StoreMenu
		// prefab was loaded, yet the store-open design event is still logged a second time.
		GameManager.Instance.ChangeState(GS.STORE);
		Engine.Frame();
		Assert.Equal(0, Count("StoreMenu") + Count("LevelThankyou"));
		Assert.Equal(2, Engine.Logs.Count(l => l == "GA Design: Store:Open"));

		Menu("RateUsConfirmation");
		Menu("LockedLevelSkipCoinVideo");
		Menu("ParkingAchieved");
		GameManager.Instance.ChangeState(GS.RATEUS);
		GameManager.Instance.ChangeState(GS.LOCKEDLEVELUNLOCK);
		GameManager.Instance.ChangeState(GS.PAUSED);
		// RATEUS is re-entered with the rated flag set, and the three pop-ups shown earlier must
		// still each exist once.
		UserPrefs.isRatesUS = true;
		GameManager.Instance.ChangeState(GS.RATEUS);
		Engine.Frame();
		Assert.Equal(1, Count("RateUsConfirmation"));
		Assert.Equal(1, Count("LockedLevelSkipCoinVideo"));
		Assert.Equal(1, Count("ParkingAchieved"));

		GameManager.Instance.ChangeState(GS.LEVELCOMPLETE);
		GameManager.Instance.ChangeState(GS.LEVELFAIL);
		// Each of LEVELCOMPLETE and LEVELFAIL shows one interstitial, so the count is 2.
		Assert.Equal(2, AdNetwork.interstitialShows);
	}

	[Fact]
	public void M05_WatchVideoGivesCoins()
	{
		Menu("PlayerSelectionMenu");
		Menu("LevelSelectionMenu");
		MenuManager.Instance.StartMenu();
		PlayerSelectionButtonFunctions buttons = new GameObject("Buttons").AddComponent<PlayerSelectionButtonFunctions>();
		// Watching a video from player selection grants 200 coins and leaves the menu in place.
		buttons.WatchVideoAd();
		Engine.Frame();
		Assert.Equal(1, Count("PlayerSelectionMenu"));
		Assert.Contains("GA Resource Source: 200 Coin (Coin:Coin)", Engine.Logs);
		Assert.Contains("Command for Coin is rewarding", Engine.Logs);

		buttons.Play();
		Engine.Run(0.6f);
		buttons.WatchVideoAd();
		Engine.Frame();
		Assert.Equal(1, Count("LevelSelectionMenu"));
		buttons.Back();
		Engine.Run(0.6f);
		Assert.Equal(0, Count("LevelSelectionMenu"));
		Assert.Equal(1, Count("PlayerSelectionMenu"));
		Reopen();
		// Two rewarded videos at 200 coins each give 400, and the total survives the restart.
		Assert.Equal(400, UserPrefs.totalCoins);
	}

	[Fact]
	public void M06_LockedLevelUnlocksByCoinsOrVideos()
	{
		Menu("LevelSelectionMenu");
		Menu("LevelOutOfCoins");
		Menu("PlayerSelectionMenu").AddComponent<PlayerBuyController>();
		GameManager.Instance.ChangeState(GS.LEVELSELECTIONMENU);
		MenuManager.Instance.StartMenu();

		// With the default coin balance, the coin unlock fails: the state goes to OUTOFCOINS, the
		// out-of-coins pop-up appears and level unlocking stays at 1.
		Popup<LockedLevelScriptCoinVideo>("LockedLevelScriptCoinVideo").onBtnCoin();
		Engine.Frame();
		Assert.Equal(GS.OUTOFCOINS, State);
		Assert.Equal(1, Count("LevelOutOfCoins"));
		Assert.Equal(1, UserPrefs.unlockLevelsArrays[0]);

		// With 250 coins the unlock costs 200, leaving 50, and both the locked pop-up and the
		// out-of-coins pop-up close.
		UserPrefs.totalCoins = 250;
		GameObject.FindWithTag("LockedLevelScriptCoinVideo").GetComponent<LockedLevelScriptCoinVideo>().onBtnCoin();
		Engine.Frame();
		Assert.Equal(50, UserPrefs.totalCoins);
		Assert.Equal(0, Count("LevelOutOfCoins") + Count("LockedLevelScriptCoinVideo"));
		Assert.Equal(1, Count("LevelSelectionMenu"));

		Popup<LockedLevelScriptCoinVideo>("LockedLevelScriptCoinVideo").OnBtnVideo();
		Engine.Frame();
		Assert.Equal(1, Count("LevelSelectionMenu"));

		// A second player selection menu is placed so the texture-video unlock has a target; with
		// currentPlayer 2 it is expected to set bit 2 of unlockedPlayers.
		UnityEngine.Object.Instantiate(Resources.Load("uGUIMenus/PlayerSelectionMenu"));
		UserPrefs.currentPlayer = 2;
		Popup<LockedLevelScriptCoinVideo>("LockedLevelScriptCoinVideo").OnTextureBtnVideo();
		Engine.Frame();
		Popup<LockedLevelScriptCoinVideo>("LockedLevelScriptCoinVideo").OnBtnCancel();
		Engine.Frame();
		Assert.Equal(0, Count("LockedLevelScriptCoinVideo"));
		Reopen();
		// One coin unlock and one video unlock raise level 1 to 3; the player mask 0b101 keeps bit
		// 0 and adds bit 2.
		Assert.Equal(3, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(0b101, UserPrefs.unlockedPlayers);
	}

	[Fact]
	public void M07_LevelSkipSpendsCoinsOrCancels()
	{
		Menu("LevelSelectionMenu");
		Menu("LevelSkip").AddComponent<LockedLevelSkip>();
		GameManager.Instance.ChangeState(GS.LEVELSELECTIONMENU);
		MenuManager.Instance.StartMenu();
		// 300 coins go in; one confirmed skip costs 200, leaving 100, and unlocks level 2, while
		// the later cancel spends nothing.
		UserPrefs.totalCoins = 300;
		GameManager.Instance.ChangeState(GS.LEVELSKIP);
		GameObject.FindWithTag("LevelSkip").GetComponent<LockedLevelSkip>().onBtnYes();
		Engine.Frame();
		Assert.Equal(0, Count("LevelSkip"));
		Assert.Equal(1, Count("LevelSelectionMenu"));

		GameManager.Instance.ChangeState(GS.LEVELSKIP);
		GameObject.FindWithTag("LevelSkip").GetComponent<LockedLevelSkip>().OnBtnCancel();
		Engine.Frame();
		Assert.Equal(0, Count("LevelSkip"));
		Assert.Equal(GS.LEVELSELECTIONMENU, State);
		Reopen();
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(100, UserPrefs.totalCoins);
	}

	[Fact]
	public void M08_RateUsPausesThenYesOrNo()
	{
		SoundManager sound = Sounds();
		// PauseResume is found through the Manager tag; entering RATEUS from GAMEPLAY mutes the
		// music and sets timeScale to 0.
		new GameObject("Manager") { tag = "Manager" }.AddComponent<PauseResume>();
		Menu("RateUsConfirmation").AddComponent<RateUsConfirmationListener>();
		Menu("LevelRateUs");
		GameManager.Instance.ChangeState(GS.GAMEPLAY);
		GameManager.Instance.ChangeState(GS.RATEUS);
		Assert.True(sound.music.mute);
		Assert.Equal(0f, Time.timeScale);

		// Yes swaps the confirmation for the rating pop-up.
		GameObject.FindWithTag("RateUsConfirmation").GetComponent<RateUsConfirmationListener>().onBtnYes();
		Engine.Frame();
		Assert.Equal(1, Count("LevelRateUs"));
		Assert.Equal(0, Count("RateUsConfirmation"));

		UnityEngine.Object.Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
		// A fresh confirmation is loaded because Yes destroyed the first; No unmutes, completes
		// the level with its sound and saves the rated flag.
		GameObject.FindWithTag("RateUsConfirmation").GetComponent<RateUsConfirmationListener>().onBtnNo();
		Engine.Frame();
		Assert.Equal(0, Count("RateUsConfirmation"));
		Assert.False(sound.music.mute);
		Assert.Equal(GS.LEVELCOMPLETE, State);
		Assert.Equal("LEVELCOMPLETIONSOUND", Last(sound.effects));
		Reopen();
		Assert.True(UserPrefs.isRatesUS);
	}

	[Fact]
	public void M09_LevelCompleteUnlocksNextAndAsksRatingLevelFailShowsFail()
	{
		Menu("LevelComplete");
		Menu("LevelFail");
		Menu("RateUsConfirmation");
		// The GameOverManager is placed on a camera-tagged object named Main Camera.
		GameOverManager over = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<GameOverManager>();
		GameManager.Instance.ChangeState(GS.GAMEPLAY);
		// Completing an unrated level raises the unlock from 1 to 2, shows LevelComplete and then
		// asks for a rating, so the state ends at RATEUS and not LEVELCOMPLETE.
		over.LevelComplete();
		Engine.Frame();
		Assert.True(Variables.isLevelComplete && Variables.isLevelEnd);
		Assert.Equal(1, Count("LevelComplete"));
		Assert.Equal(1, Count("RateUsConfirmation"));
		Assert.Equal(GS.RATEUS, State);

		over.LevelFail();
		Engine.Frame();
		Assert.True(Variables.isLevelFail);
		Assert.Equal(1, Count("LevelFail"));
		Assert.Equal(GS.LEVELFAIL, State);
		// Only the failure counts an interstitial here, because the completion stopped at RATEUS.
		Assert.Equal(1, AdNetwork.interstitialShows);
		Reopen();
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
	}

	[Fact]
	public void M10_SubMenuClickOpensItsStateAndResumeUnpauses()
	{
		SoundManager sound = Sounds();
		Menu("PauseMenu", "LevelExit");
		GameObject manager = new GameObject("Manager") { tag = "Manager" };
		OnClickHandlerScript handler = manager.AddComponent<OnClickHandlerScript>();
		// The clicked object's name is a GameState name; clicking it is expected to enter that
		// state and play the click sound.
		handler.OnClick(new GameObject("PAUSEMENU"));
		manager.AddComponent<PauseResume>().pauseGame();
		Engine.Frame();
		Assert.Equal(GS.PAUSEMENU, State);
		Assert.Equal(1, Count("LevelExit"));
		Assert.Equal("BUTTONCLICKSOUND", Last(sound.effects));
		Assert.Equal(0f, Time.timeScale);

		// Resume restores timeScale to 1, and clicking GAMEPLAY removes the pause pop-up.
		manager.AddComponent<Resume>().resumeGame();
		handler.OnClick(new GameObject("GAMEPLAY"));
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Count("LevelExit"));
	}

	[Fact]
	public void M11_SettingsSurviveARestart()
	{
		// The defaults on a fresh start: sound and music on, one entry in the unlock array at 1,
		// and episode 1.
		Assert.True(UserPrefs.isSound && UserPrefs.isMusic);
		Assert.Equal(new[] { 1 }, UserPrefs.unlockLevelsArrays);
		Assert.Equal(1, UserPrefs.currentEpisode);
		UserPrefs.currentLevel = 5;
		UserPrefs.currentPlayer = 2;
		UserPrefs.totalCoins = 120;
		UserPrefs.unlockLevelsArrays[0] = 6;
		UserPrefs.isSound = false;
		UserPrefs.isTutorialFinished = true;
		UserPrefs.isIgnoreAds = true;
		// Save is called explicitly before the restart so the values are persisted; the saved
		// currentPlayer reads back as playerID.
		UserPrefs.Save();
		Reopen();
		Assert.Equal(5, UserPrefs.currentLevel);
		Assert.Equal(2, UserPrefs.playerID);
		Assert.Equal(120, UserPrefs.totalCoins);
		Assert.Equal(6, UserPrefs.unlockLevelsArrays[0]);
		Assert.True(!UserPrefs.isSound && UserPrefs.isMusic && UserPrefs.isTutorialFinished && UserPrefs.isIgnoreAds);

		// With sound saved as off, SoundPlay mutes its AudioSource on the first frame;
		// TapStreamManager only has to log something starting with "Tapstream".
		AudioSource source = new GameObject("Source").AddComponent<AudioSource>();
		source.gameObject.AddComponent<SoundPlay>();
		new GameObject("Tapstream").AddComponent<TapStreamManager>();
		Engine.Frame();
		Assert.True(source.mute);
		Assert.Contains(Engine.Logs, l => l.StartsWith("Tapstream"));
	}

	[Fact]
	public void M12_SoundStatesAndPropsPlayTheirClips()
	{
		SoundManager sound = Sounds();
		MenuPlayerSound menu = new GameObject("MenuPlayer").AddComponent<MenuPlayerSound>();
		GameManager.Instance.ChangeState(GS.GAMEPLAY);
		// The SoundState overload of ChangeState picks the effect; in GAMEPLAY the roar plays that
		// effect (PUNCHSOUND), while in player selection it plays the laugh clip instead.
		GameManager.Instance.ChangeState(SS.PUNCHSOUND);
		menu.playRoarSound();
		Assert.Equal("PUNCHSOUND", Last(sound.effects));
		GameManager.Instance.ChangeState(GS.PLAYERSELECTIONMENU);
		menu.playRoarSound();
		Assert.Equal("LAUGH_SOUND", Last(sound.effects));
		menu.playThudSound();
		Assert.Equal("THUDSOUND", Last(sound.effects));

		GameObject player = new GameObject("Player") { tag = "Player" };
		new GameObject("LightningPos") { tag = "LightningPos" };
		ThunderRotation thunder = new GameObject("Thunder").AddComponent<ThunderRotation>();
		Engine.Frame();
		thunder.setIsThunderActive(true);
		// Once active, the thunder is expected to play exactly three times within 8.5 seconds.
		Engine.Run(8.5f);
		Assert.Equal(3, sound.effects.played.Count(c => c.name == "THUNDERSOUND"));

		new GameObject("Fence").AddComponent<FenceController>().SendMessage("OnCollisionEnter", new Collision(player));
		Assert.Equal("other3", Last(sound.effects));
		GameObject tree = new GameObject("Tree");
		tree.AddComponent<Rigidbody>();
		// leavesEffect is private, so reflection assigns the prefab that the tree spawns on
		// impact.
		typeof(treescript).GetField("leavesEffect", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tree.AddComponent<treescript>(), new GameObject("Leaves"));
		tree.SendMessage("OnCollisionEnter", new Collision(player));
		Assert.Equal("other8", Last(sound.effects));
		GameObject barrel = new GameObject("Barrel");
		barrel.AddComponent<ExplosionEffectController>();
		Engine.Frame();
		barrel.SendMessage("OnCollisionEnter", new Collision(player));
		// The barrel is expected to play breakable slot 0 and then other slot 5, as the last two
		// effects.
		Assert.Equal(new[] { "breakable0", "other5" }, sound.effects.played.Skip(sound.effects.played.Count - 2).Select(c => c.name));
		menuLion lion = new GameObject("Lion").AddComponent<menuLion>();
		lion.groundBeatEffectSmall = new GameObject("Beat");
		lion.groundBeatEffectleftHandTransform = new GameObject("LeftHand").transform;
		lion.groundBeatEffectleftHandTransform.position = new Vector3(1, 0, 2);
		lion.PlayWinSound();
		lion.GroundBeatEffectLeftHand();
		Assert.Equal("player1", Last(sound.effects));
		// The small beat effect is spawned at the left-hand transform's position.
		Assert.Equal(new Vector3(1, 0, 2), GameObject.Find("Beat(Clone)").transform.position);
		Assert.All(new[] { "Sparks", "Leaves", "FireExplosion" }, e => Assert.NotNull(GameObject.Find(e + "(Clone)")));
	}

	[Fact]
	public void M13_MenuExtrasFollowTheSavedLevelAndPlayer()
	{
		// Level 1 and player 1 choose index 1 in the materials, the start points and the jump
		// bases below.
		UserPrefs.currentLevel = 1;
		UserPrefs.currentPlayer = 1;
		SoundManager sound = Sounds();
		Material[] materials = Enumerable.Range(0, 4).Select(i => new Material { name = "m" + i }).ToArray();
		GameObject player = new GameObject("Player") { tag = "Player" };
		SkinnedMeshRenderer body = player.AddComponent<SkinnedMeshRenderer>();
		player.AddComponent<PlayerTextureHandler>().material = materials;
		PlayerTextureChanger changer = player.AddComponent<PlayerTextureChanger>();
		SkinnedMeshRenderer menuBody = new GameObject("MenuPlayer").AddComponent<SkinnedMeshRenderer>();
		changer.menu_player_renderer = new[] { menuBody };
		changer.body_materials = materials;
		// The hair array is reversed (m3, m2, m1, m0), so hair index 1 is m2; the menu renderer
		// therefore expects m1 for the body and m2 for the hair.
		changer.hair_materials = materials.Reverse().ToArray();

		GameObject starts = new GameObject("Starts");
		GameObject jumps = new GameObject("Jumps");
		for (int i = 0; i < 3; i++)
		{
			new GameObject("Start" + i).transform.parent = starts.transform;
			new GameObject("Jump" + i).transform.parent = jumps.transform;
		}
		// Only start child 1 is moved, so the player ending at (5,0,2) shows the level index
		// picked that child.
		starts.transform.GetChild(1).position = new Vector3(5, 0, 2);
		jumps.AddComponent<JumpBaseObjectsController>();
		PlayerAndLevelsPositionListener listener = new GameObject("Positions").AddComponent<PlayerAndLevelsPositionListener>();
		listener.player_position_parent = starts.transform;
		listener.SetStart();
		Assert.Equal(new Vector3(5, 0, 2), player.transform.position);

		GameObject chase = new GameObject("ChaseToKill");
		chase.AddComponent<Image>();
		new GameObject("Label").AddComponent<Text>().transform.parent = chase.transform;
		GameObject joystick = new GameObject("JoystickPopup");
		TutorialTrigger trigger = new GameObject("Tutorial").AddComponent<TutorialTrigger>();
		// Creating TutorialTrigger is expected to hide the joystick pop-up and disable the chase
		// image straight away.
		Assert.False(joystick.activeSelf);
		Assert.False(chase.GetComponent<Image>().enabled);
		GameObject enemy = new GameObject("Enemy") { tag = "Enemy" };
		// An Enemy-tagged collider entering the trigger sets the chase label and logs the tutorial
		// design event.
		trigger.SendMessage("OnTriggerEnter", enemy.AddComponent<BoxCollider>());
		Assert.Equal("Chase To Kill", chase.GetComponentInChildren<Text>().text);
		Assert.Contains("GA Design: Tutorial:ChaseEnabled", Engine.Logs);

		GameObject writer = Menu("MissionTypeWriter");
		writer.AddComponent<CanvasGroup>();
		writer.AddComponent<MissionObjectiveController>().mission_objective_text = writer.AddComponent<Text>();
		// The mission writer is expected to show the point count as "7 left" about one second in.
		Variables.points = 7;
		new GameObject("Mission").AddComponent<MissionObjective>();
		Engine.Frame();
		Assert.Equal(materials[1], body.material);
		Assert.Equal(new[] { materials[1], materials[2] }, menuBody.materials);
		// Only jump base 1, which matches the level, is active after the first frame.
		Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(i => jumps.transform.GetChild(i).gameObject.activeSelf));
		Engine.Run(1.1f);
		GameObject mission = GameObject.Find("MissionTypeWriter(Clone)");
		Assert.Equal("7 left", mission.GetComponent<Text>().text);
		Engine.Run(5.5f);
		// Alpha is below 1 by 6.6 s, so the mission text has started fading.
		Assert.True(mission.GetComponent<CanvasGroup>().alpha < 1f);
		Engine.Run(14f);
		// By about 20.6 s the active jump base has been turned off.
		Assert.False(jumps.transform.GetChild(1).gameObject.activeSelf);

		GameObject hero = new GameObject("Hero");
		hero.AddComponent<Animator>();
		hero.AddComponent<Rigidbody>();
		MainMenuSequence sequence = hero.AddComponent<MainMenuSequence>();
		// Six camera points at heights 0 to 5; after 8.7 s the camera is expected to sit on the
		// last one, (0,5,0).
		sequence.CameraPoints = Enumerable.Range(0, 6).Select(i => new GameObject("Cut" + i) { transform = { position = new Vector3(0, i, 0) } }.transform).ToArray();
		sequence.mainCamera = new GameObject("Camera").transform;
		sequence.SpellAttackEffect = new GameObject("Spell");
		sequence.SpellAttackEffect.SetActive(false);
		GameObject prop = new GameObject("Bench") { tag = "Bench" };
		prop.AddComponent<BoxCollider>();
		Engine.Run(8.7f);
		Assert.Equal(new Vector3(0, 5, 0), sequence.mainCamera.position);
		// The Bench is placed 20 units in front of the hero, where the spell hit is expected to
		// untag it, give it a Rigidbody and play other slot 8.
		prop.transform.position = hero.transform.position + hero.transform.forward * 20;
		sequence.SpellAttack1AnimationEvent();
		Assert.Equal("Untagged", prop.tag);
		Assert.NotNull(prop.GetComponent<Rigidbody>());
		Assert.Equal("other8", Last(sound.effects));
	}

	[Fact]
	public void SingeltonBaseKeepsItsSceneInstanceAcrossLoadsScriptSingletonIsFoundAgain()
	{
		// A GameManager placed in the scene must become the instance and survive a scene load.
		GameManager placed = new GameObject("Managers").AddComponent<GameManager>();
		FaddingMenu fade = new GameObject("Fade").AddComponent<FaddingMenu>();
		Assert.Same(placed, GameManager.Instance);
		// The script singleton is destroyed with the scene, and reading Instance again yields a
		// new one that carries a CanvasGroup.
		Assert.Same(fade, SingletonForScripts<FaddingMenu>.Instance);
		SceneManager.LoadSceneAsync(2);
		Engine.Run(0.1f);
		Assert.Same(placed, GameManager.Instance);
		Assert.True(fade == null);
		FaddingMenu again = SingletonForScripts<FaddingMenu>.Instance;
		Assert.True(again != null && again.GetComponent<CanvasGroup>() != null);
	}

	[Fact]
	public void UnassignedClipsPlayNothing()
	{
		SoundManager sound = SoundManager.Instance;
		// With no clips assigned, an empty slot, or an index past the array (5 of 2), nothing
		// plays and no call throws.
		sound.playOtherSound(3);
		sound.setGameLevelSounds(SS.MENUSOUND);
		sound.otherSounds = new AudioClip[2];
		sound.playOtherSound(1);
		sound.playOtherSound(5);
		GameManager.Instance.ChangeState(SS.BUTTONCLICKSOUND);
		Assert.Empty(sound.effects.played);
		Assert.False(sound.music.isPlaying);
	}

	[Fact]
	public void ReplayingAnEarlierLevelOnceRatedUnlocksNothingAndCompletes()
	{
		SoundManager sound = Sounds();
		// The unlock is already at 3 and the game is rated, so completion raises nothing and goes
		// straight to LEVELCOMPLETE with its sound.
		UserPrefs.unlockLevelsArrays[0] = 3;
		UserPrefs.isRatesUS = true;
		GameManager.Instance.ChangeState(GS.GAMEPLAY);
		new GameObject("Main Camera").AddComponent<GameOverManager>().LevelComplete();
		Assert.Equal(3, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(GS.LEVELCOMPLETE, State);
		Assert.Equal("LEVELCOMPLETIONSOUND", Last(sound.effects));
	}

	[Fact]
	public void IgnoredAdsShowNoInterstitialAndNoNotice()
	{
		// With ads ignored, neither end state counts an interstitial, and the loading label hides
		// its background and clears its text.
		UserPrefs.isIgnoreAds = true;
		LoadingMenuAdLabel label = new GameObject("Label").AddComponent<LoadingMenuAdLabel>();
		label.AdText = label.gameObject.AddComponent<Text>();
		label.labelBG = new GameObject("AdBG");
		GameManager.Instance.ChangeState(GS.LEVELCOMPLETE);
		GameManager.Instance.ChangeState(GS.LEVELFAIL);
		Engine.Frame();
		Assert.Equal(0, AdNetwork.interstitialShows);
		Assert.False(label.labelBG.activeSelf);
		Assert.Equal("", label.AdText.text);
	}

	[Fact]
	public void StartMenuFromAnyOtherStateReturnsToPlayerSelection()
	{
		Menu("PlayerSelectionMenu");
		Menu("PauseMenu", "LevelExit");
		// StartMenu followed by SwitchPreviousMenu from the pause state is expected to land on
		// player selection and remove the pause pop-up.
		GameManager.Instance.ChangeState(GS.PAUSEMENU);
		MenuManager.Instance.StartMenu();
		MenuManager.Instance.SwitchPreviousMenu();
		Engine.Frame();
		Assert.Equal(GS.PLAYERSELECTIONMENU, State);
		Assert.Equal(0, Count("LevelExit"));
		Assert.Equal(1, Count("PlayerSelectionMenu"));
	}
}
