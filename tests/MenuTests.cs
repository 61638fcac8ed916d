/*
 * Drives the menu scene with Example.Click, which presses a button in one frame. Checks which
 * panels, locks and buttons show for a saved Levelno, and the intro in which the elephant's man
 * dies. Also covers the sound toggle, the store links, the exit prompt, and the Mission and Level
 * values saved before a level loads. Ad counters are static, so each test reads them before and
 * after the click it checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests {

	[Fact]
	public void FirstLaunchSavesLevelOneWithTheLaterMissionsLocked() {
		// On a first launch, Play saves Levelno 1, shows all three mission locks and keeps
		// missions 2 and 3 disabled.
		Menu();
		Example.Click("Play_Btn");
		Assert.Equal(1, PlayerPrefs.GetInt("Levelno"));
		Assert.True(Shown("Mission_Lock1") && Shown("Mission_Lock2") && Shown("Mission_Lock3"));
		Assert.False(Open("Mission2_Btn") || Open("Mission3_Btn"));
	}

	[Theory]
	[InlineData(8, 0)]
	[InlineData(9, 1)]
	[InlineData(17, 2)]
	[InlineData(25, 3)]
	public void MissionLocksOpenWithProgress(int levelno, int open) {
		Menu(levelno);
		Example.Click("Play_Btn");
		Assert.Equal(Enumerable.Range(1, 3).Select(i => i > open), Enumerable.Range(1, 3).Select(i => Shown("Mission_Lock" + i)));
		Assert.Equal(open >= 1, Open("Mission2_Btn"));
		Assert.Equal(open >= 2, Open("Mission3_Btn"));
	}

	[Fact]
	public void IntroKillsTheManThenTheElephantWalksOff() {
		Menu();
		GameObject elephant = Find("Elephant"), man = Find("Man");
		// The man dies between 1.9 and 2.1 s, leaves the elephant and falls back and down, then
		// stays frozen where he lies. The elephant idles, then ambles forward printing "Mmove",
		// and is destroyed between 7.8 and 8.0 s.
		Example.Wait(1.9f);
		Assert.Null(Clip(man));
		Example.Wait(0.2f);
		Assert.Equal("die", Clip(man));
		Assert.Null(man.transform.parent);
		var fell = man.transform.position;
		Example.Wait(0.2f);
		Assert.True(man.transform.position.y < fell.y && man.transform.position.z < fell.z);
		Example.Wait(0.2f);
		Assert.Equal("idleLookAround", Clip(elephant));
		var frozen = man.transform.position;
		var walk = Printed(() => Example.Wait(1.5f));
		Assert.Equal(frozen, man.transform.position);
		Assert.Equal("amble", Clip(elephant));
		Assert.Contains("Mmove", walk);
		Assert.True(elephant.transform.position.z > 0);
		Example.Wait(3.8f);
		Assert.True(elephant != null);
		Example.Wait(0.2f);
		Assert.True(elephant == null);
	}

	[Fact]
	public void PlayShowsTheMissionsAndRemovesTheElephant() {
		Menu();
		var elephant = Find("Elephant");
		Example.Click("Play_Btn");
		Assert.True(Shown("Mission_Selection"));
		Assert.False(Shown("MainMenu_Selection"));
		// Leaving the main menu destroys the elephant within the click's frame.
		Assert.True(elephant == null);
	}

	[Fact]
	public void SoundTogglesWithItsIcon() {
		Menu();
		Example.Click("Sound_Btn");
		// One click turns the static MainMenu.Sound off and hides the SoundOn icon; a second click
		// turns both back on.
		Assert.False(MainMenu.Sound || Shown("SoundOn"));
		Example.Click("Sound_Btn");
		Assert.True(MainMenu.Sound && Shown("SoundOn"));
	}

	[Fact]
	public void RateAndMoreGamesOpenTheStorePages() {
		Menu();
		// Only the start of each store address is checked.
		Assert.Contains("Opening https://play.google.com/store/apps/details?id=", Printed(() => Example.Click("RateUs_Btn")));
		Assert.Contains("Opening https://play.google.com/store/apps/developer?id=", Printed(() => Example.Click("MoreGames_Btn")));
	}

	[Fact]
	public void ExitPromptGoesBackOrQuits() {
		Menu();
		var ads = AndroidAdMobBannerInterstitial.Shown;
		Example.Click("Exit_Btn");
		Assert.True(Shown("Exit") && !Shown("MainMenu_Selection"));
		// Find returns null for an inactive object too, so this passes whether the elephant is
		// hidden or destroyed.
		Assert.True(GameObject.Find("Elephant") == null);
		Assert.Equal(ads + 1, AndroidAdMobBannerInterstitial.Shown);
		Example.Click("Quit_No");
		Assert.True(!Shown("Exit") && Shown("MainMenu_Selection"));
		Assert.False(Engine.Quitted);
		Example.Click("Exit_Btn");
		Example.Click("Quit_Yes");
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void MissionShowsItsLevelsLockedBeyondProgress() {
		Menu(3);
		Example.Click("Play_Btn");
		Example.Click("Mission1_Btn");
		// With Levelno 3, mission 1 shows Level_Btn1 to Level_Btn3 open and level 4 onward locked.
		Assert.Equal(1, PlayerPrefs.GetInt("Mission"));
		Assert.True(Shown("Level_Selection") && !Shown("Mission_Selection"));
		Assert.True(Open("Level_Btn1") && Open("Level_Btn3") && !Shown("Level_Lock3"));
		Assert.False(Open("Level_Btn4") || !Shown("Level_Lock4"));
	}

	[Theory]
	[InlineData(1, 1, 0)]
	[InlineData(1, 4, 3)]
	[InlineData(1, 12, 7)]
	[InlineData(2, 9, 0)]
	[InlineData(2, 12, 3)]
	[InlineData(2, 16, 7)]
	[InlineData(3, 17, 0)]
	[InlineData(3, 20, 3)]
	[InlineData(3, 25, 7)]
	public void LevelLocksOfEachMissionFollowProgress(int mission, int levelno, int open) {
		Menu(levelno);
		Example.Click("Play_Btn");
		// A mission seen before keeps none of its unlocks.
		Example.Click("Mission1_Btn");
		Example.Click("Back_Level");
		Example.Click("Mission" + mission + "_Btn");
		for (int n = 2; n <= 8; n++) {
			Assert.Equal(n - 1 <= open, Open("Level_Btn" + n));
			Assert.Equal(n - 1 > open, Shown("Level_Lock" + n));
		}
	}

	[Fact]
	public void LevelButtonSavesTheLevelAndLoadsIt() {
		Menu(25);
		Example.Click("Play_Btn");
		Example.Click("Mission2_Btn");
		int ads = AndroidAdMobBannerInterstitial.Shown, banners = AndroidAdMobBanner.Hidden;
		// As a click does, without the frame's end, so the menu can still be seen.
		Find("Level_Selection").SendMessage("Level_Btn3");
		// Mission 2, button 3 gives (2 − 1)·8 + 3 = 11.
		Assert.Equal(11, PlayerPrefs.GetInt("Level"));
		Assert.True(Shown("Loadingscreen"));
		Assert.Equal(ads + 1, AndroidAdMobBannerInterstitial.Shown);
		Assert.Equal(banners + 1, AndroidAdMobBanner.Hidden);
		// The load the button asked for happens at the end of this frame and replaces the menu
		// with the level scene.
		Engine.Step();
		Assert.NotNull(GameObject.Find("GameManager"));
		Assert.Null(GameObject.Find("Level_Selection"));
	}

	[Fact]
	public void LevelIsMissionTimesEightPlusButton() {
		Menu(25);
		Example.Click("Play_Btn");
		Example.Click("Mission1_Btn");
		var levels = Find("Level_Selection");
		for (int mission = 1; mission <= 3; mission++) {
			for (int n = 1; n <= 8; n++) {
				PlayerPrefs.SetInt("Mission", mission);
				levels.SendMessage("Level_Btn" + n);
				Assert.Equal((mission - 1) * 8 + n, PlayerPrefs.GetInt("Level"));
			}
		}
		// With Mission 4 the formula would give 25, but button 1 saves 24.
		PlayerPrefs.SetInt("Mission", 4);
		levels.SendMessage("Level_Btn1");
		Assert.Equal(24, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void BackGoesOneStep() {
		Menu();
		Example.Click("Play_Btn");
		Example.Click("Back_Mission");
		Assert.True(Shown("MainMenu_Selection") && !Shown("Mission_Selection"));
		Example.Click("Play_Btn");
		Example.Click("Mission1_Btn");
		Example.Click("Back_Level");
		Assert.True(Shown("Mission_Selection") && !Shown("Level_Selection"));
	}
}
