/*
 * Plays level 1 into its end states through the launcher's trigger, hit and tap commands: the
 * deviation warning and its timeout, a crash, runway stops judged on waypoints cleared, the saved
 * best, and the pause and end buttons. Some tests set wayPointINT on the input script directly in
 * place of flying past waypoints.
 */
using UnityEngine;
using Xunit;

public class RoundTests : Play {
	static bool CameraHeld() { return !Find("follow camera").GetComponent<AutoCam>().enabled; }

	[Fact]
	public void EnteringTheDeviationZoneWarnsWithSoundAndLeavingClearsIt() {
		var input = ToLevel1();
		// enter gives the deviation object's script OnTriggerEnter with the plane's body.
		Run("enter deviation", "frames 10");
		Assert.True(Shown("warning"));
		Assert.Contains("sound plays: warning", Out.ToString());
		Run("exit deviation");
		Assert.False(Shown("warning"));
		Assert.Contains("sound stops: warning", Out.ToString());
		Assert.Equal(0, input.warningTime);
	}

	[Fact]
	public void ThirtySecondsOffCourseHoldTheCameraAndLoseFourSecondsLater() {
		ToLevel1();
		// 1490 frames are 29.8 s, just short of the 30 s hold; 20 more reach 30.2 s.
		Run("enter deviation", "frames 1490");
		Assert.False(CameraHeld());
		Run("frames 20");
		Assert.True(CameraHeld());
		// At 33.8 s the round is still on, and at 34.2 s it is lost, about four seconds after the
		// hold.
		Run("frames 180");
		Assert.False(Shown("lost"));
		Run("frames 20");
		Assert.True(Shown("lost"));
	}

	[Fact]
	public void HittingTheGroundTakesTheControlsAndLosesTheRound() {
		ToLevel1();
		Run("hit ground");
		Assert.False(Find("Jet Plane").GetComponent<AeroplaneUserControl2Axis>().enabled);
		Assert.True(Shown("lost"));
		// No active object tagged radarCam remains once the round is lost.
		Assert.Null(GameObject.FindGameObjectWithTag("radarCam"));
		Assert.Contains("offer wall shows", Out.ToString());
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void AGroundedStopOnTheRunwayNeedsHalfTheWaypoints() {
		var input = ToLevel1();
		input.wayPointINT = 1;
		Run("stay runway");
		Assert.True(Shown("lost"));
		Assert.Contains("Not Enough Waypoint Cleared", input.gameOverText.text);
		Launcher.Boot();
		input = ToLevel1();
		input.wayPointINT = 2;
		// At speed, a stop with 2 waypoints gives no win yet; after resetSliderInput and 200
		// frames the same count wins.
		Run("slider 0.85", "frames 100", "stay runway");
		Assert.False(Shown("win"));
		Run("tap resetSliderInput", "frames 200", "stay runway");
		Assert.True(Shown("win"));
	}

	[Fact]
	public void AWinKeepsTheBestCountOnlyWhenBeatenAndFreezesTheRound() {
		PlayerPrefs.SetInt("LVL1", 3);
		var input = ToLevel1();
		input.wayPointINT = 2;
		Run("stay runway");
		Assert.True(Shown("win"));
		Assert.Null(GameObject.FindGameObjectWithTag("radarCam"));
		Assert.Contains("offer wall shows", Out.ToString());
		Assert.Equal(0, Time.timeScale);
		// 2 does not beat the saved best of 3, so neither key is written; a win with 4 then saves
		// 4 to both.
		Assert.Equal(3, PlayerPrefs.GetInt("LVL1"));
		Assert.Equal(0, PlayerPrefs.GetInt("LVL1Total"));
		Run("tap restartGame", "frames 2");
		input = Input();
		input.wayPointINT = 4;
		Run("stay runway");
		Assert.Equal(4, PlayerPrefs.GetInt("LVL1"));
		Assert.Equal(4, PlayerPrefs.GetInt("LVL1Total"));
	}

	[Fact]
	public void PauseFreezesAndQuietensAndResumeRestores() {
		ToLevel1();
		var radar = Find("radar camera").GetComponent<Camera>();
		Run("tap pauseMenu");
		Assert.False(radar.enabled);
		Assert.True(Shown("pause"));
		Assert.Equal(0, Time.timeScale);
		// Pause sets volume to 0.1, or 0 when the saved sound setting is 0; resume sets it to 1.
		Assert.Equal(0.1f, AudioListener.volume);
		Run("tap resumeGame");
		Assert.True(radar.enabled);
		Assert.False(Shown("pause"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		PlayerPrefs.SetInt("gameAudioVolume", 0);
		Run("tap pauseMenu");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void LevelSelectRestartAndExitSetTimeRunningAndLoadTheirScene() {
		ToLevel1();
		Run("tap pauseMenu", "tap levelSelect");
		Assert.Equal(1, Time.timeScale);
		Run("frames 1");
		Assert.Equal("LevelMenu", Engine.Scene);
		Run("tap L1", "frames 2", "hit ground", "tap restartGame");
		Assert.Equal(1, Time.timeScale);
		Run("frames 2");
		Assert.Equal("LVL1", Engine.Scene);
		Assert.False(Shown("lost"));
		Run("tap pauseMenu", "tap exitGame", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("StartMenu", Engine.Scene);
	}
}
