/*
 * Build resets PhoneSide and hands BuildScene to Engine.Load with the edition captured. BuildScene
 * makes the scene's managers and level objects and wires their fields. It registers each screen as
 * a prefab through Prefab, so GUIScreenManager.LoadScreen can fetch it with Resources.Load by
 * name. Button gives each button a texture, a GUIItemButton and matching entry and exit
 * animations, and Set fills in private fields. Awake methods read what is wired here, such as
 * GameStats reading lifeText and SoundManager reading its AudioSource, so those parts must be in
 * place before they run.
 */
using UnityEngine;

/// <summary>
/// What Unity's editor would hold: the scene's objects and the prefabs, under the names that the
/// scripts find, with every serialized field set. Art and sound are blank, named placeholders.
/// </summary>
public static class Scene
{
	public static void Build(eEXTERNAL_Build_Type buildType)
	{
		PhoneSide.Reset();
		Engine.Load(() => BuildScene(buildType));
	}

	static void BuildScene(eEXTERNAL_Build_Type buildType)
	{
		AudioClip click = new AudioClip { name = "button_press" };
		// One TempPlayer prefab is shared as tempCube by the home and game-over screens.
		GameObject tempPlayer = Prefab("TempPlayer");
		GameObject player = Prefab("Player");
		// The collider and PlayerHit let Host's hit command reach StatusOfGame.OnPlayerHit on the
		// copy named "Player(Clone)".
		player.AddComponent<Collider>();
		player.AddComponent<PlayerHit>();

		new GameObject("ScreenManager").AddComponent<GUIScreenManager>();
		new GameObject("ExternalInterfaceHandler").AddComponent<ExternalInterfaceHandler>().BuildType = buildType;

		GameObject levelManager = new GameObject("LEVELMANAGER");
		SurfaceMovement surface = Child(levelManager, "SurfaceManager").AddComponent<SurfaceMovement>();
		// Two reset points under the surface, at z 10 and z 60.
		surface.resetPoints = new Transform[] { Place(Child(surface.gameObject, "ResetPoint1"), 0, 0, 10).transform, Place(Child(surface.gameObject, "ResetPoint2"), 0, 0, 60).transform };
		ObstacleCreation obstacles = Child(levelManager, "ObstacleManager").AddComponent<ObstacleCreation>();
		SoundManager music = new GameObject("BackGroundSound").AddComponent<SoundManager>();
		// Added after SoundManager but needed by its Awake, which stores this source and its
		// starting volume; Host.Show also reads this volume.
		music.gameObject.AddComponent<AudioSource>();

		GameObject gameManager = new GameObject("GAMEMANAGER");
		GameObject timePanel = Texture(Child(gameManager, "GameTimeBG"), "time_panel");
		// The time panel starts hidden, and so do its two labels below.
		timePanel.guiTexture.enabled = false;
		GameManager manager = gameManager.AddComponent<GameManager>();
		manager._ObstacleCreation = obstacles;
		manager._SurfaceMovement = surface;
		manager._GameTimeBG = timePanel;
		manager._SoundManager = music;
		GameStats stats = gameManager.AddComponent<GameStats>();
		// GameStats.Awake writes the saved lives into lifeText, so this label must be set.
		stats.gameTimeText = Label(timePanel, "GameTime", "0");
		stats.lifeText = Label(timePanel, "Lifes", "0");
		stats.gameTimeText.enabled = stats.lifeText.enabled = false;
		StatusOfGame status = gameManager.AddComponent<StatusOfGame>();
		status._PlayerPrefab = player;
		status._StartPoint = new GameObject("StartPoint").transform;

		GameObject receiver = new GameObject("InAppReceiver");
		receiver.AddComponent<InAppReceiver>();
		// Kept on the same object as InAppReceiver, which looks it up with GetComponent after a
		// non-consumable purchase.
		receiver.AddComponent<CallBackAdsRemove>();
		new GameObject("InAppLifeManager").AddComponent<InAppLifeManager>();
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<ResizingViewport>();

		// The hole and both enemies carry colliders, which Host's hit command needs in a target.
		Place(new GameObject("Hole"), 0, -1, 40).AddComponent<Collider>();
		GameObject enemies = Place(new GameObject("Enemies"), 0, 0, 80);
		enemies.tag = "EnemyParent";
		Child(enemies, "Enemy1").AddComponent<Collider>();
		Child(enemies, "Enemy2").AddComponent<Collider>();
		// Tagged "stone" under ObstacleManager, so ObstacleCreation.cleanObstacles destroys it; it
		// has no collider, so hit refuses it.
		Place(Child(obstacles.gameObject, "Stone"), 0, 0, 120).tag = "stone";

		// The Renderer goes on before LifeBar, and Host.Show reads this object's material _Cutoff.
		new GameObject("LifeBar").AddComponent<Renderer>().gameObject.AddComponent<LifeBar>();
		new GameObject("Fps").AddComponent<Fps>();
		new GameObject("ScreenTransition").AddComponent<screenTransition>();

		BuildHomeScreen(click, tempPlayer);
		BuildSettingsScreen(click);
		// Both tutorial pages share MyTutorialPage1 and differ only in their text and in
		// Tutorial1's extra Skip button.
		foreach(string name in new string[] { "Tutorial1", "Tutorial2" })
		{
			MyTutorialPage1 page = Prefab(name).AddComponent<MyTutorialPage1>();
			page.buttonPressClip = click;
			Label(page.gameObject, "HowToPlay", name == "Tutorial1" ? "Tap to jump over the holes" : "Slide to dodge the blocks");
			if(name == "Tutorial1")
				Button(page.gameObject, "3_Skip");
			Button(page.gameObject, "3_Ok");
		}

		MyAlphaBg alphaBg = Prefab("AlphaBg").AddComponent<MyAlphaBg>();
		Button(alphaBg.gameObject, "MenuItem1");
		Button(alphaBg.gameObject, "MenuItem2");
		// The pause and sound buttons hang under InGameElements, a child of the AlphaBg prefab, so
		// they load with it.
		MyInGameElements inGame = Child(alphaBg.gameObject, "InGameElements").AddComponent<MyInGameElements>();
		inGame.buttonPressClip = click;
		Button(inGame.gameObject, "PauseButton");
		Button(inGame.gameObject, "On");
		Button(inGame.gameObject, "Off");

		// Registered under two names, so loading either one gives this prefab.
		MyPauseScreen pause = Prefab("PauseScreen", "GUI_PauseScreen").AddComponent<MyPauseScreen>();
		pause.buttonPressClip = click;
		Button(pause.gameObject, "ResumeButton");
		Button(pause.gameObject, "Restart");
		pause._HomeBtn = Button(pause.gameObject, "HomeButton");
		pause._RemoveLeaderBoards = Button(pause.gameObject, "StatsButton");
		pause._RemoveAchivements = Button(pause.gameObject, "Acheivment");
		GameObject pauseSound = Button(pause.gameObject, "SoundButton");
		// The sound button's texture, its GUIItemButton and the on and off textures go into
		// private fields, hence Set.
		Set(pause, "_SoundImage", pauseSound.guiTexture);
		Set(pause, "_SoundBtn", pauseSound.GetComponent<GUIItemButton>());
		Set(pause, "_SoundImageArr", SoundTextures());

		// StatusOfGame.OnPlayerHit loads this screen by name.
		MyLifeScreen life = Prefab("LifeScreen").AddComponent<MyLifeScreen>();
		life.lifeText = Label(life.gameObject, "LifeText", "");
		life.wantToUseText = Label(life.gameObject, "WantToUseText", "Do you want to use a life?");
		life._YesBtn = Button(life.gameObject, "4_Yes");
		life._VideoAdBtn = Button(life.gameObject, "5_VideoAd");
		Button(life.gameObject, "7_PurchaseButton");
		Button(life.gameObject, "8_No");

		// StatusOfGame.onGameOver loads this one as GameOverScreen.
		BuildGameOverScreen(click, tempPlayer);
	}

	static void BuildHomeScreen(AudioClip click, GameObject tempPlayer)
	{
		// Host.Start loads this prefab as MyMainPage; it can also be loaded as GUI_HomeScreen.
		MyHomeScreenManager home = Prefab("MyMainPage", "GUI_HomeScreen").AddComponent<MyHomeScreenManager>();
		GameObject screen = home.gameObject;
		home.buttonPressClip = click;
		home.tempCube = tempPlayer;
		Button(screen, "PlayButton");
		// The pulsing image's alpha runs between 0.2 and 1; Host.Show prints it because the item
		// carries MyPingPongValue.
		MyPingPongValue pulse = Button(screen, "TapToStartImage").AddComponent<MyPingPongValue>();
		pulse.changeSpeed = 0.02f;
		pulse.minAlpha = 0.2f;
		pulse.maxAlpha = 1f;
		GameObject help = Button(screen, "HelpButton");
		GameObject sound = Button(screen, "SoundButton");
		Set(home, "_HelpImage", help.guiTexture);
		Set(home, "_ImageArr", HelpTextures());
		Set(home, "_SoundImage", sound.guiTexture);
		Set(home, "_SoundImageArr", SoundTextures());
		home._SignIn = Button(screen, "SignIn");
		home._SignOut = Button(screen, "SignOut");
		home.txtrSignIn = new Texture2D { name = "signin" };
		home.TextrSignOut = new Texture2D { name = "signout" };
		home._RemoveIAP = Button(screen, "AddLife");
		home._RemoveIAP.AddComponent<CheckInApp>();
		home._RemoveAds = Button(screen, "RemoveAds");
		home._RemoveAds.AddComponent<CheckInAppAdds>();
		home._RemoveAchivements = Button(screen, "Acheivments");
		home._RemoveLeaderBoards = Button(screen, "StatsButton");
		home._SettingsBtn = Button(screen, "SettingsButton");
		home._ReturnToMenu = Button(screen, "ReturnToMenu");
		// The help, sound, sign-in and sign-out buttons are grouped in _mCustomBtns.
		home._mCustomBtns = new GameObject[] { help, sound, home._SignIn, home._SignOut };
	}

	static void BuildSettingsScreen(AudioClip click)
	{
		MySettingsScreen settings = Prefab("SettingsScreen").AddComponent<MySettingsScreen>();
		GameObject screen = settings.gameObject;
		settings.buttonPressClip = click;
		Button(screen, "HomeButton");
		Set(settings, "_HelpImage", Button(screen, "HelpButton").guiTexture);
		Set(settings, "_ImageArr", HelpTextures());
		Set(settings, "_SoundImage", Button(screen, "SoundButton").guiTexture);
		Set(settings, "_SoundImageArr", SoundTextures());
		settings.txtrSignIn = new Texture2D { name = "signin" };
		settings.TextrSignOut = new Texture2D { name = "signout" };
		settings._SignIn = Button(screen, "SignIn");
		settings._SignOut = Button(screen, "SignOut");
		settings.OptOutBG = Texture(Child(screen, "OptOutBG"), "opt_out_bg");
		settings.OptOutText = Label(screen, "OptOutText", "Microphone listening").gameObject;
		settings._OptOutOn = Button(screen, "OptOutOn");
		settings._OptOutoff = Button(screen, "OptOutOff");
		GameObject privacy = Button(screen, "PrivacyPolicy");
		// The opt-out background, text, both switches and the privacy button are grouped in
		// _mCustomButtons.
		settings._mCustomButtons = new GameObject[] { settings.OptOutBG, settings.OptOutText, settings._OptOutOn, settings._OptOutoff, privacy };
		settings._mFreeButtons = new GameObject[0];
	}

	static void BuildGameOverScreen(AudioClip click, GameObject tempPlayer)
	{
		MyGameOverScreen gameOver = Prefab("GameOverScreen").AddComponent<MyGameOverScreen>();
		GameObject screen = gameOver.gameObject;
		gameOver.buttonPressClip = click;
		gameOver.tempCube = tempPlayer;
		Label(screen, "BestTimeTitle", "Best time");
		Label(screen, "MyHighScore", "").gameObject.AddComponent<MyHighScore>();
		GUIText attemptsShadow = Label(screen, "AttemptsShadow", "");
		Label(screen, "AttemptsManager", "").gameObject.AddComponent<AttemptsManager>().secondText = attemptsShadow;
		Button(screen, "5_PlayAgain");
		Button(screen, "6_PlayAgainImage");
		Set(gameOver, "_SoundImage", Button(screen, "SoundButton").guiTexture);
		Set(gameOver, "_SoundImageArr", SoundTextures());
		Button(screen, "HelpOn");
		Button(screen, "HelpOff");
		gameOver._RemoveLeaderBoards = Button(screen, "8_StatsButton");
		gameOver._RemoveAds = Button(screen, "RemoveAds");
		gameOver._RemoveAchivements = Button(screen, "Acheivments");
		gameOver._RemoveShare = Button(screen, "ShareButton");
		Button(screen, "HomeButton");
	}

	/// <summary>
	/// A prefab: kept out of the scene, served by Resources.Load under each name.
	/// </summary>
	static GameObject Prefab(params string[] names)
	{
		// The object takes the first name, and Engine.AddPrefab registers it under all of them.
		GameObject prefab = new GameObject(names[0]);
		Engine.AddPrefab(prefab, names);
		return prefab;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Place(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Texture(GameObject go, string texture)
	{
		go.AddComponent<GUITexture>().texture = new Texture2D { name = texture };
		return go;
	}

	static GUIText Label(GameObject parent, string name, string text)
	{
		GUIText label = Child(parent, name).AddComponent<GUIText>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A tappable button that slides in from below as its screen enters and back out as it leaves.
	/// </summary>
	static GameObject Button(GameObject parent, string name)
	{
		// The texture takes the button's name, so Show prints it twice, as name and [name].
		GameObject button = Texture(Child(parent, name), name);
		button.AddComponent<GUIItemButton>();
		// The end height is a tenth of the parent's child count, counting labels and this button:
		// the third child of a screen settles at y 0.3 after starting at y -0.7.
		Vector3 end = new Vector3(0.5f, 0.1f * parent.transform.childCount, 0);
		button.transform.position = end - new Vector3(0, 1, 0);
		button.AddComponent<MenuItemEntryAnim>()._EndPos = end;
		// The exit animation takes the button back to where it started, one unit below its end.
		button.AddComponent<MenuItemExitAnim>()._EndPos = end - new Vector3(0, 1, 0);
		return button;
	}

	/// <summary>
	/// Each call makes new textures, so no two screens share an array.
	/// </summary>
	static Texture2D[] HelpTextures() { return new Texture2D[] { new Texture2D { name = "help_on" }, new Texture2D { name = "help_off" } }; }
	static Texture2D[] SoundTextures() { return new Texture2D[] { new Texture2D { name = "sound_on" }, new Texture2D { name = "sound_off" } }; }

	/// <summary>
	/// Sets a private serialized field, as the editor's inspector does.
	/// </summary>
	static void Set(object script, string field, object value)
	{
		// GetField finds private fields declared on the script's own class only, not on its bases;
		// a name it cannot find returns null and the SetValue call throws.
		script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(script, value);
	}
}
