// The scenes in build order, each built from the game's classes with the objects and inspector
// values that the scripts look up. Placeholder sprite names stand for the art.
using UnityEngine;

public static class Scenes {
	public static void Register() {
		// Registration order is build order, so Application.loadedLevel gives Splash 0, StartMenu
		// 1, LevelMenu 2 and LVLn n + 2, e.g. LVL1 3.
		Engine.Register("Splash", Splash);
		Engine.Register("StartMenu", StartMenu);
		Engine.Register("LevelMenu", LevelMenu);
		for (int n = 1; n <= 10; n++) {
			// Each pass captures its own copy; n itself ends at 11, which every builder would then
			// see.
			int level = n;
			Engine.Register("LVL" + n, () => Level(level));
		}
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged") {
		// The GameObject constructor adds the object to the current scene's list, so Make belongs
		// inside a scene builder, after LoadPending has reset that list.
		var o = new GameObject(name) { tag = tag };
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	static GameObject Panel(string name, GameObject parent = null) {
		var o = Make(name, parent);
		// Because activeInHierarchy checks parents, everything made under a panel is hidden with
		// it, and GameObject.Find and Tap miss it until the panel is shown.
		o.SetActive(false);
		return o;
	}

	static tk2dSprite Sprite(string name, GameObject parent = null) {
		var s = Make(name, parent).AddComponent<tk2dSprite>();
		s.SetSprite(name);
		return s;
	}

	static tk2dTextMesh Text(string name, GameObject parent = null) {
		return Make(name, parent).AddComponent<tk2dTextMesh>();
	}

	// Every button is an object named after the message it sends.
	static GameObject Button(string message, GameObject parent = null) {
		var o = Make(message, parent);
		// tk2dUIItem starts enabled, so a button takes clicks as soon as its object is active.
		o.AddComponent<tk2dUIItem>();
		return o;
	}

	// The camera tagged MainCamera holds the scene's script.
	static T MainCamera<T>() where T : MonoBehaviour, new() {
		return Make("Main Camera", null, "MainCamera").AddComponent<T>();
	}

	static void Splash() {
		MainCamera<splashScene>().blackImg = Sprite("black");
	}

	static void StartMenu() {
		var menu = MainCamera<startMenu>();
		Sprite("title");
		// These sit at the root and take clicks at once; buttons under a panel take them only once
		// that panel is shown.
		foreach (var message in new[] { "startGame", "optionsMenu", "objMenu", "moreGamesMenu", "quitGame" })
			Button(message);
		menu.loadingMenu = Panel("loading");
		menu.optionsMenuUI = Panel("options");
		// The sound button's own sprite is the one the tests read sound_on or sound_off from.
		menu.buttonImg = Button("updateAudio", menu.optionsMenuUI).AddComponent<tk2dSprite>();
		Button("optionsMenuBack", menu.optionsMenuUI);
		menu.objMenuUI = Panel("objectives");
		Sprite("objectiveText", menu.objMenuUI);
		Button("objMenuBack", menu.objMenuUI);
		menu.moreGamesMenuUI = Panel("moreGames");
		Button("raceGame", menu.moreGamesMenuUI);
		Button("deerHunt", menu.moreGamesMenuUI);
		Button("moreOptionsBack", menu.moreGamesMenuUI);
	}

	// Level 1 is open from the start; lockImage holds a null after level 10.
	static void LevelMenu() {
		var menu = MainCamera<levelMenuManager>();
		menu.loadingMenu = Panel("loading");
		menu.starCount = new int[11];
		menu.totalStarCount = new int[11];
		menu.buttonRef = new GameObject[11];
		menu.lockImage = new GameObject[12];
		for (int n = 1; n <= 10; n++) {
			menu.buttonRef[n] = Button("L" + n);
			// Only L1 starts clickable; the level menu tests see later buttons enabled from saved
			// results.
			menu.buttonRef[n].GetComponent<tk2dUIItem>().enabled = n == 1;
			for (int s = 1; s <= 3; s++)
				Sprite("ButtonGraphicStar" + s, menu.buttonRef[n]);
			// Locks sit at the root rather than under their button, so hiding a lock leaves the
			// button shown.
			menu.lockImage[n] = Sprite("lock" + n).gameObject;
		}
		menu.lockImage[1].SetActive(false);
		Button("backBtn");
	}

	// The plane stands on the runway's start; the waypoints lie on the way to the end point at its far end.
	static void Level(int level) {
		var input = MainCamera<PlaneInputManager>();
		input.levelCount = level;
		// The camera's AudioSource carries the warning clip, whose name the stub prints when it
		// plays or stops.
		input.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "warning" };
		input.takeoffAudio = new AudioClip { name = "takeoff" };
		input.landingAudio = new AudioClip { name = "landing" };

		var jet = Make("Jet Plane", null, "Player");
		jet.AddComponent<Rigidbody>();
		jet.AddComponent<AeroplaneController>().maxEnginePower = 40;
		jet.AddComponent<AeroplaneUserControl2Axis>();
		// body and wheel move with the jet; the trigger commands pass the body, and the wheel's
		// height decides grounding.
		Make("body", jet, "body").AddComponent<Collider>();
		Make("wheel", jet, "wheel").AddComponent<WheelCollider>();

		var end = Make("end point", null, "end");
		// 920 ahead on z, the axis along which AeroplaneController drives forward speed.
		end.transform.position = new Vector3(0, 0, 920);
		input.waypoints = new GameObject[5];
		for (int w = 0; w < 4; w++) {
			input.waypoints[w] = Make("waypoint" + (w + 1));
			// Waypoints lie 40 up at z 200, 350, 500 and 650; for w = 3, 200 + 150 × 3 = 650.
			input.waypoints[w].transform.position = new Vector3(0, 40, 200 + 150 * w);
		}
		// The end point takes the fifth slot while waypointCount stays 4, the count shown as 0/4
		// at the start.
		input.waypoints[4] = end;
		input.waypointCount = 4;

		Make("arrow", null, "arrow").AddComponent<SmoothLookAt>();
		Make("follow camera", null, "jetCam").AddComponent<AutoCam>().target = jet.transform;
		Make("radar camera", null, "radarCam").AddComponent<Camera>();
		Make("deviation").AddComponent<playdeviationSensor>();
		Make("runway").AddComponent<landingSensor>();
		Make("ground").AddComponent<collisionSensor>();

		input.speed = Text("speed");
		input.altitude = Text("altitude");
		input.alignment = Text("alignment");
		input.waypointTracker = Text("waypoints");
		input.sliderBtn = Make("throttle").AddComponent<tk2dUIProgressBar>();
		input.throttleSlider = Sprite("needle").transform;
		input.joystickBtn = Sprite("stick").gameObject;
		input.joystickBtn.transform.localPosition = new Vector3(1.16f, 1.16f, -1);
		input.warningMsg = Sprite("warning").gameObject;
		input.warningMsg.SetActive(false);

		foreach (var message in new[] { "pauseMenu", "leftHorzValue", "rightHorzValue", "resetHorzValue", "upVerzValue",
			"downVerzValue", "resetVerzValue", "brakzValue", "resetBrakeValue", "joystickReset", "resetSliderInput" })
			Button(message);
		input.pauseMenuUI = Panel("pause");
		Button("resumeGame", input.pauseMenuUI);
		input.gameWin = Panel("win");
		input.gameLost = Panel("lost");
		input.gameOverText = Text("gameOver", input.gameLost);
		input.gameOverText.text = "Game Lost";
		// Each end panel gets buttons with the same three names; only those under the shown panel
		// pass Tap's active check.
		foreach (var panel in new[] { input.pauseMenuUI, input.gameWin, input.gameLost })
			foreach (var message in new[] { "levelSelect", "restartGame", "exitGame" })
				Button(message, panel);
	}
}
