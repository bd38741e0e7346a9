/*
 * Drives the game as a player would, with one xUnit test per behaviour. Each test begins with
 * Start, which passes a build type to Host.Start. It then feeds text commands through Do to
 * Host.Run, such as "tap X", "hit X", "wait N", "back", "background", "foreground", "screen W H"
 * and "pointer X". Results are checked through GameObject.Find, the requests PhoneSide recorded,
 * PlayerPrefs, AudioListener.volume and Engine.quitRequested. The helpers find objects by name, so
 * renaming an object in the scene breaks these checks. All of that state is static, which is why
 * parallel runs are turned off for the whole assembly.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, driven as the example host drives it, through the scene it builds.
/// </summary>
public class GameTests
{
	/// <summary>
	/// The default build type is Free; tests that need the settings screen or quit-on-return pass
	/// another one.
	/// </summary>
	internal static void Start(eEXTERNAL_Build_Type buildType = eEXTERNAL_Build_Type.Free)
	{
		Host.Start(buildType);
	}

	internal static void Do(params string[] commands)
	{
		// Each command must make Host.Run return true. The command text is the failure message, so
		// a failing step names itself.
		foreach(string command in commands)
			Assert.True(Host.Run(command), command);
	}

	/// <summary>
	/// GameObject.Find only matches active objects, and a destroyed object is taken out of the
	/// scene tree at the end of its frame. So Shown is false for hidden and destroyed objects
	/// alike.
	/// </summary>
	internal static bool Shown(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Texture and Text throw if the object is missing or lacks the component, so the test fails
	/// with that exception rather than with an assertion.
	/// </summary>
	internal static string Texture(string name) { return GameObject.Find(name).guiTexture.texture.name; }
	internal static string Text(string name) { return GameObject.Find(name).guiText.text; }
	internal static StatusOfGame.gameState State() { return StatusOfGame.instance.stateOfGame; }

	internal static void StartRound()
	{
		// Tapping HelpButton first turns the tutorial off, so PlayButton goes straight into a
		// running round (see PlayStartsTheTutorialOrARound).
		Start();
		Do("tap HelpButton", "tap PlayButton");
	}

	[Fact]
	public void HomeScreenShowsSavedSettingsAndSignIn()
	{
		Start();
		Assert.Equal("help_on", Texture("HelpButton"));
		Assert.Equal("sound_on", Texture("SoundButton"));
		Assert.True(Shown("SignOut") && !Shown("SignIn"));
		// PhoneSide records a request whose id is empty as its type alone.
		Assert.Contains("Hide_Banner_Ads", PhoneSide.requests);
		// These values are changed behind the game's back. Leaving for a round and coming back
		// with MenuItem1 checks that the home screen reads them again: Help 1 shows help_off,
		// CubeSounds 1 shows sound_off and mutes AudioListener, and a signed-in user sees SignIn.
		PlayerPrefs.SetInt("Help", 1);
		PlayerPrefs.SetInt("CubeSounds", 1);
		PhoneSide.isUserSignedIn = true;
		Do("tap PlayButton", "tap MenuItem1");
		Assert.Equal("MyMainPage", Host.ScreenName());
		Assert.Equal("help_off", Texture("HelpButton"));
		Assert.Equal("sound_off", Texture("SoundButton"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("SignIn") && !Shown("SignOut"));
	}

	[Fact]
	public void PlayStartsTheTutorialOrARound()
	{
		Start();
		Do("tap PlayButton");
		Assert.Equal("Tutorial1", Host.ScreenName());
		Assert.True(Shown("TempPlayer(Clone)") && Shown("Stone"));
		Start();
		// The manager is moved away here to check that starting a round puts it back at z 0.
		GameObject.Find("SurfaceManager").transform.position = new Vector3(0, 0, -30);
		Do("tap HelpButton", "tap PlayButton");
		Assert.Equal(0f, GameObject.Find("SurfaceManager").transform.position.z);
		Assert.Equal("AlphaBg", Host.ScreenName());
		Assert.Equal(StatusOfGame.gameState.RUNNING, State());
		Assert.True(Shown("Player(Clone)") && GameObject.Find("GameTimeBG").guiTexture.enabled);
		Assert.False(Shown("Stone"));
		// GameTime is expected to show the seconds waited as a whole number.
		Do("wait 2");
		Assert.Equal("2", Text("GameTime"));
	}

	[Fact]
	public void HelpAndSoundToggleOnEveryScreen()
	{
		Start();
		Do("tap HelpButton", "tap SoundButton");
		Assert.Equal("help_off", Texture("HelpButton"));
		Assert.Equal("sound_off", Texture("SoundButton"));
		// On the home screen, sound off is saved as CubeSounds 1.
		Assert.Equal(1, PlayerPrefs.GetInt("CubeSounds"));
		Assert.Equal(0, AudioListener.volume);
		// Help is off, so Play starts a round; Hole ends it and 8_No reaches the game-over screen.
		// There, HelpOn writes Help 0, SoundButton writes CubeSounds 0 with volume 1, and HelpOff
		// writes Help 1.
		Do("tap PlayButton", "hit Hole", "tap 8_No", "tap HelpOn", "tap SoundButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Help"));
		Assert.Equal(0, PlayerPrefs.GetInt("CubeSounds"));
		Assert.Equal(1, AudioListener.volume);
		Do("tap HelpOff");
		Assert.Equal(1, PlayerPrefs.GetInt("Help"));
		// In this build the toggles sit behind SettingsButton, and they save the same values.
		Start(eEXTERNAL_Build_Type.FreeWithAlphonso);
		Do("tap SettingsButton", "tap HelpButton", "tap SoundButton");
		Assert.Equal("help_off", Texture("HelpButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("Help"));
		Assert.Equal("sound_off", Texture("SoundButton"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void SoundOffInGameStaysOffOnThePauseScreen()
	{
		StartRound();
		// Muting in the round with Off must carry over to the pause screen's button. The second Do
		// checks that On in the round undoes it.
		Do("tap Off", "tap PauseButton");
		Assert.Equal("sound_off", Texture("SoundButton"));
		Assert.Equal(0, AudioListener.volume);
		Do("tap SoundButton", "tap ResumeButton", "tap Off", "tap On", "tap PauseButton");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void SignInAndOutFollowTheAnswer()
	{
		Start();
		// PhoneSide sets isUserSignedIn only from the request type, so this shows that tapping the
		// SignOut button sends SignIn; the two buttons then swap.
		Do("tap SignOut");
		Assert.True(PhoneSide.isUserSignedIn && Shown("SignIn") && !Shown("SignOut"));
		Do("tap SignIn");
		Assert.True(!PhoneSide.isUserSignedIn && Shown("SignOut") && !Shown("SignIn"));
	}

	[Fact]
	public void PurchasesChangeNothingUnpaidAndDeliverWhenPaid()
	{
		Start();
		Do("tap AddLife", "tap RemoveAds");
		// Index 0 is skipped so that only the two purchase requests are compared. While unpaid,
		// PhoneSide answers false and nothing is delivered.
		Assert.Equal(new[] { "InAppConsumable 1", "InAppNonConsumable 1" }, PhoneSide.requests.GetRange(1, 2));
		Assert.Equal(0, GameStats.instance.life);
		Assert.True(Shown("RemoveAds"));
		PhoneSide.purchasesPaid = true;
		// A paid AddLife adds 5 lives and saves them under Lifes; a paid RemoveAds hides its
		// button and saves the flag as 1.
		Do("tap AddLife", "tap RemoveAds");
		Assert.Equal(5, GameStats.instance.life);
		Assert.Equal(5, PlayerPrefs.GetInt("Lifes"));
		Assert.False(Shown("RemoveAds"));
		Assert.Equal(1, PlayerPrefs.GetInt("CB_Runner_RemoveAds"));
		// 7_PurchaseButton on the revive screen buys 5 more, so 5 + 5 gives 10.
		Do("tap HelpButton", "tap PlayButton", "hit Hole", "tap 7_PurchaseButton");
		Assert.Equal("10", Text("Lifes"));
	}

	[Fact]
	public void ScoresAchievementsAndShareReachThePhone()
	{
		Start();
		Do("tap StatsButton", "tap Acheivments", "tap HelpButton", "tap PlayButton", "wait 12", "hit Hole", "tap 8_No", "tap 8_StatsButton", "tap ShareButton");
		// The two stats-screen requests follow index 0. The last two requests come from
		// 8_StatsButton and ShareButton, and the share id is the 12 seconds waited.
		Assert.Equal(new[] { "Show_Score", "Show_Achievement" }, PhoneSide.requests.GetRange(1, 2));
		Assert.Equal("Show_Score", PhoneSide.requests[PhoneSide.requests.Count - 2]);
		Assert.Equal("ShareScore 12", PhoneSide.requests[PhoneSide.requests.Count - 1]);
	}

	[Fact]
	public void SettingsTurnTheMicOptOutAndGoHome()
	{
		Start(eEXTERNAL_Build_Type.FreeWithAlphonso);
		Do("tap SettingsButton");
		Assert.Equal("SettingsScreen", Host.ScreenName());
		// PhoneSide turns isMicOn on only for a MicStatus request with id 1, so OptOutOn must send
		// that; its button then gives way to OptOutOff.
		Do("tap OptOutOn");
		Assert.True(PhoneSide.isMicOn && Shown("OptOutOff") && !Shown("OptOutOn"));
		Do("tap OptOutOff");
		Assert.True(!PhoneSide.isMicOn && Shown("OptOutOn"));
		// Application.OpenURL writes "OpenURL: " and the link through Debug.Log to the console, so
		// redirecting Console output captures the link that was opened.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Do("tap PrivacyPolicy");
		Assert.Contains("OpenURL: http://gamestudio.example/privacy-policy/", output.ToString());
		// back on the settings screen returns home, as HomeButton does.
		Do("tap HomeButton", "tap SettingsButton", "back");
		Assert.Equal("MyMainPage", Host.ScreenName());
	}

	[Fact]
	public void QuitComesFromReturnToMenuAndBackOnHome()
	{
		// In this build ReturnToMenu quits; in the default build, back on the home screen does.
		// Engine.quitRequested is set by Application.Quit.
		Start(eEXTERNAL_Build_Type.CustomWithQuit);
		Do("tap ReturnToMenu");
		Assert.True(Engine.quitRequested);
		Start();
		Do("back");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void TutorialPagesLeadIntoARound()
	{
		Start();
		// 3_Skip moves from the first tutorial page to the second. 3_Ok starts the round, saves
		// Help 1 so later rounds skip the tutorial, and removes TempPlayer.
		Do("tap PlayButton", "tap 3_Skip");
		Assert.Equal("Tutorial2", Host.ScreenName());
		Do("tap 3_Ok");
		Assert.Equal("AlphaBg", Host.ScreenName());
		Assert.Equal(StatusOfGame.gameState.RUNNING, State());
		Assert.Equal(1, PlayerPrefs.GetInt("Help"));
		Assert.False(Shown("TempPlayer(Clone)"));
		Start();
		// back steps through the same pages: from the first page to the second, then from the
		// second into the round.
		Do("tap PlayButton", "back");
		Assert.Equal("Tutorial2", Host.ScreenName());
		Do("back");
		Assert.Equal("AlphaBg", Host.ScreenName());
	}

	[Fact]
	public void InGamePauseComesFromButtonBackAndBackground()
	{
		// The same pause is expected from the button, the back key and the app going to the
		// background.
		foreach(string pause in new[] { "tap PauseButton", "back", "background" })
		{
			StartRound();
			Do(pause);
			Assert.Equal("PauseScreen", Host.ScreenName());
			Assert.Equal(StatusOfGame.gameState.PAUSED, State());
		}
		StartRound();
		// During a round, MenuItem2 pauses and MenuItem1 goes home.
		Do("tap MenuItem2");
		Assert.Equal("PauseScreen", Host.ScreenName());
		StartRound();
		Do("tap MenuItem1");
		Assert.Equal("MyMainPage", Host.ScreenName());
	}

	[Fact]
	public void PauseScreenResumesRestartsAndGoesHome()
	{
		StartRound();
		Do("wait 3", "tap PauseButton");
		// After 3 seconds, pausing requests a full-screen ad with id 2, lowers the background
		// music to 0.3 and hides the timer. Resuming brings the music back to 1.
		Assert.Contains("Show_FullScreen_Ads 2", PhoneSide.requests);
		Assert.Equal(0.3f, GameObject.Find("BackGroundSound").GetComponent<AudioSource>().volume);
		Assert.False(GameObject.Find("GameTimeBG").guiTexture.enabled);
		Do("tap ResumeButton", "wait 1");
		Assert.Equal(StatusOfGame.gameState.RUNNING, State());
		Assert.Equal(1f, GameObject.Find("BackGroundSound").GetComponent<AudioSource>().volume);
		// Restart begins a new round with the timer at 0, and HomeButton leaves the game IDLE.
		Do("tap PauseButton", "tap Restart");
		Assert.Equal("AlphaBg", Host.ScreenName());
		Assert.True(GameObject.Find("GameTimeBG").guiTexture.enabled);
		Assert.Equal("0", Text("GameTime"));
		Do("tap PauseButton", "tap HomeButton");
		Assert.Equal("MyMainPage", Host.ScreenName());
		Assert.Equal(StatusOfGame.gameState.IDLE, State());
	}

	[Fact]
	public void AHitOpensTheReviveScreen()
	{
		StartRound();
		// Life starts at 0 in this run, so the revive screen offers only the video ad.
		Do("hit Enemy1");
		Assert.Equal("LifeScreen", Host.ScreenName());
		Assert.Equal(StatusOfGame.gameState.DEAD, State());
		Assert.False(Shown("Player(Clone)"));
		Assert.Equal("You Have 0 Number Of Lives", Text("LifeText"));
		Assert.True(Shown("5_VideoAd"));
	}

	[Fact]
	public void ReviveSpendsALifeOrEndsTheRound()
	{
		StartRound();
		GameStats.instance.life = 1;
		// One life lets 4_Yes revive, which spends it and clears Enemies. The video-ad revive
		// works once and is not offered on the next hit; back from there ends the round.
		Do("hit Enemy1", "tap 4_Yes", "wait 1");
		Assert.Equal(StatusOfGame.gameState.RUNNING, State());
		Assert.Equal(0, GameStats.instance.life);
		Assert.False(Shown("Enemies"));
		Do("hit Hole", "tap 5_VideoAd", "wait 1");
		Assert.Equal(StatusOfGame.gameState.RUNNING, State());
		Do("hit Hole");
		Assert.False(Shown("5_VideoAd"));
		Do("back");
		Assert.Equal("GameOverScreen", Host.ScreenName());
	}

	[Fact]
	public void GameOverSavesAttemptsAndBestTimeAndPlaysAgain()
	{
		StartRound();
		// The best time keeps the higher value: 4 seconds, then a 1-second round leaves it at 4.
		// Attempts counts each round that ended, so the three rounds here give 3.
		Do("wait 4", "hit Hole", "tap 8_No");
		Assert.Equal("GameOverScreen", Host.ScreenName());
		Assert.Equal(1, PlayerPrefs.GetInt("Attempts"));
		Assert.Equal("1", Text("AttemptsManager"));
		Assert.Equal("4", Text("MyHighScore"));
		Do("tap 5_PlayAgain", "wait 1", "hit Hole", "tap 8_No");
		Assert.Equal("4", Text("MyHighScore"));
		// With help on again, 6_PlayAgainImage goes through the tutorial first.
		Do("tap HelpOn", "tap 6_PlayAgainImage");
		Assert.Equal("Tutorial1", Host.ScreenName());
		Do("tap 3_Ok", "hit Hole", "tap 8_No", "tap HomeButton");
		Assert.Equal("MyMainPage", Host.ScreenName());
		Assert.Equal(3, PlayerPrefs.GetInt("Attempts"));
	}

	[Fact]
	public void FullScreenAdsOnReturnOnlyWhileActivated()
	{
		Start(eEXTERNAL_Build_Type.FreeWithAlphonso);
		// Going to the background and back while on the settings screen asks for no ad. After
		// returning home, only the foreground step does.
		Do("tap SettingsButton", "background", "foreground");
		Assert.DoesNotContain("Show_FullScreen_Ads 1", PhoneSide.requests);
		Do("back", "background");
		Assert.DoesNotContain("Show_FullScreen_Ads 1", PhoneSide.requests);
		Do("foreground");
		Assert.Contains("Show_FullScreen_Ads 1", PhoneSide.requests);
	}

	[Fact]
	public void HelpersPulseLetterboxFadeFollowAndCount()
	{
		Start();
		float alpha = GameObject.Find("TapToStartImage").guiTexture.color.a;
		// Ambient light starts at 1 and is 0 two seconds later. The tap-to-start image's alpha
		// changes over the same time.
		Assert.Equal(1f, RenderSettings.ambientLight.r);
		Do("screen 1000 480", "pointer 120", "wait 2");
		Assert.NotEqual(alpha, GameObject.Find("TapToStartImage").guiTexture.color.a);
		// The expected rect matches an 800 x 480 view centred in the wider screen: 800 / 1000 =
		// 0.8 wide, with (1 - 0.8) / 2 = 0.1 on each side.
		Rect rect = GameObject.Find("Main Camera").camera.rect;
		Assert.Equal(0.1f, rect.x, 3);
		Assert.Equal(0.8f, rect.width, 3);
		Assert.Equal(0f, RenderSettings.ambientLight.r, 3);
		Assert.Equal(0.25f, GameObject.Find("LifeBar").renderer.material.GetFloat("_Cutoff"), 3);
		// Fps should read 60 because each frame takes the engine's fixed 1/60 second.
		Assert.Equal(60f, GameObject.Find("Fps").GetComponent<Fps>().fps, 0);
	}
}
