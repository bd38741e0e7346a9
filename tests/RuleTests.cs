/*
 * Drives the game through the GameTests helpers and checks which buttons each edition shows, how
 * revive and buying a life behave, that achievements are not resent, and when the back key takes
 * effect. Each test calls Start or StartRound, then issues taps, hits and waits in order. It reads
 * the results from Shown, State, Host.ScreenName and the requests recorded in PhoneSide.requests.
 */
using UnityEngine;
using Xunit;
using static GameTests;

/// <summary>
/// The rules that the game rests on: editions, revives, achievements and the back key.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Every name must be shown exactly when it is absent from hidden. Padding with spaces makes
	/// the match whole-word, so hidden "Acheivment StatsButton" hides Acheivment but not
	/// Acheivments.
	/// </summary>
	static void AssertShown(string names, string hidden)
	{
		foreach(string name in names.Split(' '))
			Assert.True(Shown(name) == !(" " + hidden + " ").Contains(" " + name + " "), name);
	}

	/// <summary>
	/// The three lists name what is hidden on the home, pause and game-over screens, and video says
	/// whether 5_VideoAd appears after the hit. Custom and CustomWithQuit differ only in whether
	/// ReturnToMenu is hidden on the home screen.
	/// </summary>
	[Theory]
	[InlineData(eEXTERNAL_Build_Type.Free, "SettingsButton ReturnToMenu", "", "", true)]
	[InlineData(eEXTERNAL_Build_Type.Premium, "RemoveAds SettingsButton ReturnToMenu", "", "RemoveAds", true)]
	[InlineData(eEXTERNAL_Build_Type.Custom, "RemoveAds Acheivments StatsButton AddLife SettingsButton ReturnToMenu", "Acheivment StatsButton", "RemoveAds Acheivments 8_StatsButton ShareButton", false)]
	[InlineData(eEXTERNAL_Build_Type.CustomWithQuit, "RemoveAds Acheivments StatsButton AddLife SettingsButton", "Acheivment StatsButton", "RemoveAds Acheivments 8_StatsButton ShareButton", false)]
	[InlineData(eEXTERNAL_Build_Type.CustomWithIAP, "RemoveAds Acheivments StatsButton SettingsButton ReturnToMenu", "Acheivment StatsButton", "RemoveAds Acheivments 8_StatsButton ShareButton", true)]
	[InlineData(eEXTERNAL_Build_Type.FreeWithOutIAP, "RemoveAds AddLife SettingsButton ReturnToMenu", "", "RemoveAds", true)]
	[InlineData(eEXTERNAL_Build_Type.FreeWithAlphonso, "HelpButton SoundButton ReturnToMenu", "", "", true)]
	public void EachEditionShowsItsButtons(eEXTERNAL_Build_Type buildType, string hiddenOnHome, string hiddenOnPause, string hiddenOnGameOver, bool video)
	{
		Start(buildType);
		AssertShown("AddLife RemoveAds Acheivments StatsButton SettingsButton ReturnToMenu HelpButton SoundButton", hiddenOnHome);
		PlayerPrefs.SetInt("Help", 1);
		Do("tap PlayButton", "tap PauseButton");
		AssertShown("Acheivment StatsButton", hiddenOnPause);
		Do("tap ResumeButton", "wait 1", "hit Hole");
		Assert.Equal(video, Shown("5_VideoAd"));
		Do("tap 8_No");
		AssertShown("RemoveAds Acheivments 8_StatsButton ShareButton", hiddenOnGameOver);
	}

	[Fact]
	public void ReviveAtAHoleUsesTheNearerResetPointAndWithNoLifeAsksToBuy()
	{
		StartRound();
		Do("hit Hole", "tap 4_Yes");
		// With no life to spend, agreeing to revive records one consumable purchase request and
		// opens LifeScreen, while the game stays DEAD.
		Assert.Equal("InAppConsumable 1", PhoneSide.requests[PhoneSide.requests.Count - 1]);
		Assert.Equal("LifeScreen", Host.ScreenName());
		Assert.Equal(StatusOfGame.gameState.DEAD, State());
		GameStats.instance.life = 1;
		Do("tap 4_Yes", "wait 1");
		Assert.Equal(StatusOfGame.gameState.RUNNING, State());
		// After the revive, the player and the hole both sit at z 10, and the enemies are shown
		// again.
		Assert.Equal(10f, GameObject.Find("Player(Clone)").transform.position.z);
		Assert.Equal(10f, GameObject.Find("Hole").transform.position.z);
		Assert.True(Shown("Enemies"));
	}

	[Fact]
	public void LifeAchievementsAreSentOnce()
	{
		StartRound();
		GameStats.instance.life = 25;
		// Across two identical rounds with life 25 and _inGameLife 10, achievements 9 and 12 must
		// each be submitted exactly once.
		for(int round = 0; round < 2; round++)
		{
			Do("hit Hole");
			GameStats.instance._inGameLife = 10;
			Do("tap 8_No", "tap 5_PlayAgain");
		}
		Assert.Single(PhoneSide.requests, "Submit_Achievement 9");
		Assert.Single(PhoneSide.requests, "Submit_Achievement 12");
	}

	[Fact]
	public void BackIsIgnoredUntilAScreensEntryHasEnded()
	{
		StartRound();
		Do("hit Hole");
		StatusOfGame.instance.onGameOver();
		// The release is raised while the game-over screen is still entering, yet after half a
		// second the screen is unchanged, so that back press is ignored.
		Input.escapeReleased = true;
		Host.Wait(0.5f);
		Assert.Equal("GameOverScreen", Host.ScreenName());
		// Once the entry has ended, back goes to MyMainPage and resets the state to IDLE.
		Do("back");
		Assert.Equal("MyMainPage", Host.ScreenName());
		Assert.Equal(StatusOfGame.gameState.IDLE, State());
	}
}
