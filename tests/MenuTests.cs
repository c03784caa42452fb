/*
 * Runs the splash and start menu through the launcher: the splash's sound setting and fade timing,
 * the sound button's saved state, the panels, the store links and quitting.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	static float Alpha() { return Find("black").GetComponent<tk2dSprite>().color.a; }

	[Fact]
	public void SplashSwitchesSoundOnFadesOutHoldsFadesInThenLoadsTheStartMenu() {
		PlayerPrefs.SetInt("gameAudioVolume", 0);
		// One frame is enough for the splash to save the sound setting back as 1.
		Run("frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("gameAudioVolume"));
		// In 0.02 s frames: faded out within 110 frames (2.2 s), still out 40 frames later, partly
		// back after 40 more, and on the start menu 70 frames after that.
		Run("frames 110");
		Assert.True(Alpha() <= 0);
		Run("frames 40");
		Assert.True(Alpha() <= 0);
		Run("frames 40");
		Assert.True(Alpha() > 0 && Alpha() < 1);
		Assert.Equal("Splash", Engine.Scene);
		Run("frames 70");
		Assert.Equal("StartMenu", Engine.Scene);
	}

	[Fact]
	public void SoundButtonShowsTheSavedSettingAndFlipsAndSavesIt() {
		ToStartMenu();
		var button = Find("Main Camera").GetComponent<startMenu>().buttonImg;
		Assert.Equal("sound_on", button.spriteName);
		Run("tap optionsMenu", "tap updateAudio");
		Assert.Equal("sound_off", button.spriteName);
		Assert.Equal(0, PlayerPrefs.GetInt("gameAudioVolume"));
		// The saved 0 outlives a trip to the level menu and back, since the new start menu reads
		// it.
		Run("tap startGame", "frames 1", "tap backBtn", "frames 2");
		Assert.Equal("sound_off", Find("Main Camera").GetComponent<startMenu>().buttonImg.spriteName);
	}

	[Fact]
	public void StartGameShowsLoadingThenTheLevelMenu() {
		ToStartMenu();
		Run("tap startGame");
		Assert.True(Shown("loading"));
		Run("frames 1");
		Assert.Equal("LevelMenu", Engine.Scene);
	}

	[Fact]
	public void PanelsOpenAndClose() {
		ToStartMenu();
		foreach (var (open, panel, back) in new[] { ("optionsMenu", "options", "optionsMenuBack"), ("objMenu", "objectives", "objMenuBack"), ("moreGamesMenu", "moreGames", "moreOptionsBack") }) {
			Assert.False(Shown(panel));
			Run("tap " + open);
			Assert.True(Shown(panel));
			Run("tap " + back);
			Assert.False(Shown(panel));
		}
	}

	[Fact]
	public void MoreGamesLinksOpenTheirStorePages() {
		ToStartMenu();
		Run("tap moreGamesMenu", "tap raceGame", "tap deerHunt");
		var urls = Regex.Matches(Out.ToString(), @"url opened: (market://details\?id=\S+)").Select(m => m.Groups[1].Value).ToList();
		Assert.Equal(2, urls.Distinct().Count());
	}

	[Fact]
	public void QuitButtonAndBackKeyCloseTheGame() {
		ToStartMenu();
		Run("tap quitGame");
		Assert.True(Engine.Quit);
		Launcher.Boot();
		ToStartMenu();
		Run("key Escape");
		// Escape is read only during a frame, so quitting waits for it.
		Assert.False(Engine.Quit);
		Run("frames 1");
		Assert.True(Engine.Quit);
		Assert.Contains("game quits", Out.ToString());
	}
}
