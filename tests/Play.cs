using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the game afresh through the start and plays it with the start's commands.
public abstract class Play {
	protected readonly StringWriter Out = new StringWriter();

	protected Play() {
		Console.SetOut(Out);
		Console.SetError(TextWriter.Null);
		Launcher.Boot();
	}

	protected static void Run(params string[] commands) {
		foreach (var command in commands) Launcher.Command(command);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static bool Shown(string name) { return Find(name) != null; }

	protected static void ToStartMenu() { Run("frames 300"); }

	protected static void ToLevelMenu() { Run("frames 300", "tap startGame", "frames 1"); }

	protected static PlaneInputManager ToLevel1() {
		ToLevelMenu();
		Run("tap L1", "frames 2");
		return Input();
	}

	protected static PlaneInputManager Input() {
		return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlaneInputManager>();
	}
}
