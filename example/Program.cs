// The start: the engine's part of loading and running the game. It loads Splash, then reads
// commands from standard input until they end or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Launcher {
	static void Main() {
		// Fixes the current culture so that floats printed by Show and parsed by the tests use a
		// dot, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Boot();
		string line;
		// Quit is tested before each read, so no line is read after a command quits the game; a
		// failing command prints its error and the loop goes on.
		while (!Engine.Quit && (line = Console.ReadLine()) != null) {
			try { Command(line); }
			catch (Exception e) { Console.WriteLine(line + ": " + e.Message); }
		}
	}

	public static void Boot() {
		// Registering only while the list is empty lets a later Boot reuse the scenes without
		// listing each one twice.
		if (Engine.SceneNames.Count == 0) Scenes.Register();
		Engine.Boot("Splash");
	}

	static GameObject MainCamera() { return GameObject.FindGameObjectWithTag("MainCamera"); }

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	public static void Command(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0]) {
			case "frames":
				// Stops early once the game quits; a missing count throws before any frame runs.
				for (int i = 0; i < int.Parse(words[1]) && !Engine.Quit; i++) Engine.Frame();
				break;
			case "tap":
				Tap(words[1]);
				break;
			case "key":
				// Frame clears KeysDown at its end, so the key counts as pressed during the next
				// frame only.
				Engine.KeysDown.Add(Enum.Parse<KeyCode>(words[1]));
				break;
			case "show":
				Show();
				break;
			case "stick":
				MainCamera().GetComponent<PlaneInputManager>().joystickBtn.transform.localPosition = new Vector3(Number(words[1]), Number(words[2]), -1);
				break;
			case "slider":
				MainCamera().GetComponent<PlaneInputManager>().sliderBtn.Value = Number(words[1]);
				MainCamera().SendMessage("sliderInput");
				break;
			case "enter":
			case "exit":
			case "stay":
				var body = GameObject.FindGameObjectWithTag("body").GetComponent<Collider>();
				// enter, exit and stay become OnTriggerEnter, OnTriggerExit and OnTriggerStay,
				// sent to the named object's scripts with the plane's body collider.
				GameObject.Find(words[1]).SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), body);
				break;
			case "hit":
				// Only the Collision's gameObject is set, to the plane.
				GameObject.Find(words[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Jet Plane") });
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	// A click reaches the scene's script only through an active button that is enabled.
	static void Tap(string name) {
		// One object with that name passing all three checks is enough; the message goes to the
		// main camera's scripts, not to the button.
		if (Engine.Objects.Any(o => o.name == name && o.activeInHierarchy && o.GetComponent<tk2dUIItem>()?.enabled == true))
			MainCamera().SendMessage(name);
		else
			Console.WriteLine("no button " + name + " takes a click");
	}

	static void Show() {
		Console.WriteLine("scene " + Engine.Scene + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
		Console.WriteLine("saved: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
		foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy)) {
			var text = o.GetComponent<tk2dTextMesh>();
			var sprite = o.GetComponent<tk2dSprite>();
			// Text wins over sprite; an object with neither prints just its name.
			string shown = text != null ? " \"" + text.text + "\"" : sprite != null ? " sprite " + sprite.spriteName + " alpha " + sprite.color.a : "";
			if (o.transform.eulerAngles.z != 0) shown += " angle " + o.transform.eulerAngles.z;
			Console.WriteLine("  " + o.name + shown);
		}
	}
}
