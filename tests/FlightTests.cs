/*
 * Flies level 1 through the launcher's slider, stick and tap commands and checks what reaches the
 * plane: velocity, engine power by throttle band, the clamped stick offset, the display texts and
 * the scoring of a full flight. Time moves only with frames commands of 0.02 s each, so each
 * assertion rests on the frames run before it.
 */
using UnityEngine;
using Xunit;

public class FlightTests : Play {
	static Vector3 Velocity() { return Find("Jet Plane").GetComponent<Rigidbody>().velocity; }

	static float Power() { return Find("Jet Plane").GetComponent<AeroplaneController>().maxEnginePower; }

	static string Text(string name) { return Find(name).GetComponent<tk2dTextMesh>().text; }

	[Fact]
	public void StickButtonsAndSliderReachThePlane() {
		var input = ToLevel1();
		Run("slider 0.55", "frames 50");
		Assert.Equal(0.55f, input.accelValue);
		Assert.True(Velocity().z > 0);
		Run("stick 1.32 1.32", "frames 2");
		// y above 0 means the controller got a negative pitch, since it sets vertical velocity to
		// -pitch times speed.
		Assert.True(Velocity().x > 0 && Velocity().y > 0);
		Run("tap joystickReset", "frames 1");
		Assert.Equal(new Vector3(1.16f, 1.16f, -1), input.joystickBtn.transform.localPosition);
		Assert.Equal(0, Velocity().x, 4);
		Run("tap leftHorzValue", "tap downVerzValue", "frames 5");
		Assert.True(Velocity().x < 0 && Velocity().y < 0);
		Run("tap resetHorzValue", "tap resetVerzValue", "frames 1");
		Assert.Equal(0, Velocity().x, 4);
		Assert.Equal(0, Velocity().y, 4);
		float speed = Velocity().z;
		Run("tap brakzValue", "frames 10");
		Assert.True(Velocity().z < speed);
		Run("tap resetBrakeValue", "tap resetSliderInput");
		Assert.False(input.brakeValue);
		Assert.Equal(-1, input.accelValue);
	}

	[Fact]
	public void ThrottleBandsSetEnginePowerAndLowThrottleForcesBrakingAndDrainsIt() {
		ToLevel1();
		// Power follows the throttle's band upward, but 0.3 after 0.45 keeps 25, so dropping a
		// band does not lower it; 0.85 and 0.95 both give 45.
		foreach (var (throttle, power) in new[] { (0.25f, 15f), (0.35f, 20f), (0.45f, 25f), (0.3f, 25f), (0.55f, 30f), (0.65f, 35f), (0.75f, 40f), (0.85f, 45f), (0.95f, 45f) }) {
			Run("slider " + throttle, "frames 1");
			Assert.Equal(power, Power());
		}
		Run("frames 100");
		float speed = Velocity().z;
		Run("slider 0.2", "frames 50");
		// From 45, power has fallen 1.5 in 50 frames, one second of game time, at throttle 0.2.
		Assert.Equal(43.5f, Power(), 2);
		Assert.True(Velocity().z < speed / 2);
	}

	[Fact]
	public void StickKnobIsClampedAndItsOffsetIsTheInput() {
		var input = ToLevel1();
		Run("stick 5 -5", "frames 1");
		// The knob rests at 1.16 and may move 0.16 each way, so (5, -5) is held to (1.32, 1), and
		// the offsets from rest are the inputs 0.16 and -0.16.
		Assert.Equal(new Vector3(1.32f, 1, -1), input.joystickBtn.transform.localPosition);
		Assert.Equal(0.16f, input.horValue, 4);
		Assert.Equal(-0.16f, input.verValue, 4);
	}

	[Fact]
	public void DisplayShowsSpeedAltitudeAlignmentWaypointsAndNeedleAndStartsMuted() {
		ToLevelMenu();
		PlayerPrefs.SetInt("gameAudioVolume", 0);
		Run("tap L1", "frames 2");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("0/4", Text("waypoints"));
		Run("slider 0.6", "stick 1.32 1.32", "frames 100");
		var jet = Find("Jet Plane").transform.position;
		Assert.Equal((Velocity().magnitude * 4).ToString(), Text("speed"));
		Assert.Equal(jet.y.ToString(), Text("altitude"));
		Assert.Equal(jet.x.ToString(), Text("alignment"));
		Assert.True(jet.x > 0 && jet.y > 0);
		Assert.Equal(-54, Find("needle").transform.eulerAngles.z, 3);
	}

	[Fact]
	public void AFlightPastEveryWaypointCountsEachAndLandsToAThreeStarWin() {
		var input = ToLevel1();
		var arrow = GameObject.FindGameObjectWithTag("arrow").GetComponent<SmoothLookAt>();
		Run("slider 0.85", "stick 1.16 1.32", "frames 400");
		Assert.Equal("1/4", Text("waypoints"));
		// Once the first waypoint counts, the arrow turns to the second.
		Assert.Equal(input.waypoints[1].transform, arrow.target);
		Assert.Contains("sound plays: takeoff", Out.ToString());
		Assert.DoesNotContain("sound plays: landing", Out.ToString());
		Run("stick 1.16 1.16", "frames 500");
		Assert.Equal("3/4", Text("waypoints"));
		Assert.Contains("sound plays: landing", Out.ToString());
		Run("stick 1.16 1", "frames 400", "tap resetSliderInput", "frames 400");
		Assert.Equal("4/4", Text("waypoints"));
		Assert.Equal(input.waypoints[4].transform, arrow.target);
		// Exactly one takeoff line in all the output, across the whole flight.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Out.ToString(), "sound plays: takeoff"));
		Run("stay runway");
		Assert.True(Shown("win"));
		Run("tap levelSelect", "frames 2");
		// The win saved level 1's result, so the level menu shows its third star and enables L2.
		Assert.True(Find("L1").transform.FindChild("ButtonGraphicStar3").gameObject.activeSelf);
		Assert.True(Find("L2").GetComponent<tk2dUIItem>().enabled);
	}
}
