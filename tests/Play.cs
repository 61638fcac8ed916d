using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with a preferences file of the tests' own.</summary>
static class Play {
	static readonly string Prefs = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

	/// <summary>A first launch, or one with the saved progress levelno; runs the first frame.</summary>
	public static void Menu(int levelno = 0) {
		File.Delete(Prefs);
		// What a new process starts with: the engine's time scale and the game's statics.
		Time.timeScale = 1;
		MainMenu.Sound = true;
		Example.Boot(Prefs);
		if (levelno > 0) PlayerPrefs.SetInt("Levelno", levelno);
		Engine.Step();
	}

	/// <summary>Starts a level through the menu's buttons (levels 1 to 24), or else by loading scene 1.</summary>
	public static GameMAnager Level(int level, int levelno = 0) {
		Menu(Math.Max(level, levelno));
		if (level >= 1 && level <= 24) {
			Example.Click("Play_Btn");
			Example.Click("Mission" + ((level - 1) / 8 + 1) + "_Btn");
			Example.Click("Level_Btn" + ((level - 1) % 8 + 1));
		} else {
			PlayerPrefs.SetInt("Level", level);
			Application.LoadLevel(1);
			Engine.Step();
		}
		Engine.Step();
		return Find("GameManager").GetComponent<GameMAnager>();
	}

	/// <summary>Restarts the program, which reads back what was saved.</summary>
	public static void Restart() { Example.Boot(Prefs); }

	/// <summary>An object of the scene, shown or not.</summary>
	public static GameObject Find(string name) { return Engine.Scene.First(g => g.name == name); }
	public static bool Shown(string name) { return Find(name).activeInHierarchy; }
	public static bool Open(string button) { return Find(button).GetComponent<BoxCollider>().enabled; }
	public static string Clip(GameObject g) { return g.animation.clip; }

	/// <summary>Runs frames until done, for at most the given seconds.</summary>
	public static void Until(Func<bool> done, float seconds = 60) {
		for (int i = 0; i < seconds * 50 && !done(); i++) Engine.Step();
		Assert.True(done());
	}

	public static string Printed(Action action) {
		var console = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return text.ToString();
	}
}
