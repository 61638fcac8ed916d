// The engine's part for this game, in place of its scenes and input: builds the menu (scene 0) and the
// level (scene 1) from blank placeholders, registers them with the engine stand-in, loads the menu and
// passes typed commands on as frames, clicks and shots.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Main reads commands from the console, while the tests call Wait, Click, Shoot and Animals
/// directly, so every kind of input reaches the game through the same Engine.Step frames.
/// </summary>
public static class Example {

	public static void Main() {
		Boot("PlayerPrefs.txt");
		string line;
		// The loop stops once Application.Quit has set Engine.Quitted, or when ReadLine returns
		// null at the end of input.
		while (!Engine.Quitted && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	/// <summary>Registers both scenes and starts the engine with the preferences saved in prefsFile.</summary>
	public static void Boot(string prefsFile) {
		Engine.Scenes.Clear();
		Engine.Scenes.Add(BuildMenu);
		Engine.Scenes.Add(BuildLevel);
		Engine.Start(prefsFile);
	}

	public static void Command(string line) {
		// Splitting at the first space keeps the rest of the line whole, so "click Play_Btn" gives
		// ["click", "Play_Btn"]. An empty line gives [""] with an empty argument, which falls
		// through to the help text.
		var word = line.Trim().Split(' ', 2);
		var argument = word.Length > 1 ? word[1].Trim() : "";
		float seconds;
		int n;
		// The invariant culture makes "1.5" parse as one and a half seconds whatever the machine's
		// locale.
		if (word[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Wait(seconds);
		} else if (word[0] == "click" && argument != "") {
			Click(argument);
		} else if (word[0] == "body" && int.TryParse(argument, out n)) {
			// A body shot sends Damage to the animal's Body child and a head shot sends Kill to
			// its Head child. N counts animals from 1, in the order that Animals returns.
			Shoot(n, "Body", "Damage");
		} else if (word[0] == "head" && int.TryParse(argument, out n)) {
			Shoot(n, "Head", "Kill");
		} else if (word[0] == "show") {
			Show();
		} else {
			Console.WriteLine("Commands: wait S | click NAME | body N | head N | show");
		}
	}

	public static void Wait(float seconds) {
		// Each Step is one 0.02 s frame, so the count is rounded to the nearest frame: wait 1.5
		// gives 75 frames, and a negative wait gives none. Frames still run while Time.timeScale
		// is 0, but then game time does not advance.
		for (int i = (int)Math.Round(seconds / 0.02f); i > 0 && !Engine.Quitted; i--) {
			Engine.Step();
		}
	}

	/// <summary>A frame in which a button is pressed: it reaches its panel only while it is shown and its
	/// collider is on.</summary>
	public static void Click(string name) {
		// The lookup runs in Step's input slot, after the frame's Start calls and before Update,
		// where a player's press would come.
		Engine.Step(() => {
			// Requiring a BoxCollider skips any object of the same name that has no collider.
			var button = Engine.Scene.FirstOrDefault(g => g.name == name && g.GetComponent<BoxCollider>() != null);
			if (button != null && button.activeInHierarchy && button.GetComponent<BoxCollider>().enabled) {
				// The message goes to the button's parent panel, whose MainMenu method of the same
				// name handles it.
				button.transform.parent.gameObject.SendMessage(name);
			} else {
				Console.WriteLine(name + " is locked or not shown");
			}
		});
	}

	/// <summary>The animals now in the scene, oldest first.</summary>
	public static List<GameObject> Animals() {
		// Engine.Scene keeps creation order and instantiated animals are appended, so index 0 is
		// the oldest one still present. A destroyed animal shifts the later ones down by one.
		return Engine.Scene.Where(g => g.GetComponent<Animal_Attack>() != null).ToList();
	}

	/// <summary>A frame in which the player shoots a zone of the n-th animal; a zone whose collider is off
	/// is missed.</summary>
	public static void Shoot(int n, string zone, string message) {
		Engine.Step(() => {
			var animals = Animals();
			// An n outside 1..Count gives null and a miss. Otherwise the zone is the first object
			// of that name whose root is the n-th animal, which tells the Head children of
			// different animals apart.
			var hit = n < 1 || n > animals.Count ? null : Engine.Scene.First(g => g.name == zone && g.transform.root == animals[n - 1].transform);
			// A zone whose collider has been switched off counts as a miss, even though the object
			// is still there.
			if (hit != null && hit.GetComponent<BoxCollider>().enabled) {
				hit.SendMessage(message);
			} else {
				Console.WriteLine("Missed");
			}
		});
	}

	/// <summary>The plain text view in place of the renderer.</summary>
	public static void Show() {
		// Prints one line per active object, such as "Play_Btn (0.0, 0.0, 0.0)", followed by its
		// last clip and a label's text in quotes when present.
		foreach (var g in Engine.Scene.Where(g => g.activeInHierarchy)) {
			var label = g.GetComponent<UILabel>();
			Console.WriteLine("{0} {1}{2}{3}", g.name, g.transform.position,
				g.animation != null ? " " + g.animation.clip : "", label != null ? " \"" + label.text + "\"" : "");
		}
	}

	/// <summary>
	/// The position is set before the parent, and setting the parent keeps the world position, so x
	/// and z are world coordinates; y is always 0.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x = 0, float z = 0) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, 0, z);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Button(string name, GameObject panel, bool on = true) {
		var button = Make(name, panel);
		// Click reports a button built with on false as locked until its collider is enabled.
		button.AddComponent<BoxCollider>().enabled = on;
		return button;
	}

	static GameObject Hidden(GameObject g) {
		g.SetActive(false);
		return g;
	}

	static void BuildMenu() {
		var elephant = Make("Elephant", null);
		elephant.AddComponent<Animation>();
		// The man is a child of the elephant, one unit ahead of it, so he moves with it until
		// unparented. His Rigidbody starts without gravity.
		var man = Make("Man", elephant, 0, 1);
		man.AddComponent<Animation>();
		man.AddComponent<Rigidbody>().useGravity = false;

		var menu = Make("MainMenu_Selection", null);
		Button("Play_Btn", menu);
		var sound = Button("Sound_Btn", menu);
		var soundOn = Make("SoundOn", sound);
		var soundOff = Make("SoundOff", sound);
		Button("RateUs_Btn", menu);
		Button("MoreGames_Btn", menu);
		Button("Exit_Btn", menu);

		var missions = Make("Mission_Selection", null);
		Button("Mission1_Btn", missions);
		// Mission1_Btn is open from the start. Only the other two, built disabled, go into
		// Mission_Selection_Btns, next to the three locks Mission_Lock1..3.
		var missionButtons = new[] { Button("Mission2_Btn", missions, false), Button("Mission3_Btn", missions, false) };
		Button("Back_Mission", missions);
		var missionLocks = Enumerable.Range(1, 3).Select(i => Make("Mission_Lock" + i, missions)).ToArray();

		var levels = Make("Level_Selection", null);
		Button("Level_Btn1", levels);
		// Range(2, 7) yields 2 to 8, so Level_Selection_Btns and Level_Selection_Lock both hold
		// levels 2..8 at index n - 2, and Level_Btn1 has no lock.
		var levelButtons = Enumerable.Range(2, 7).Select(i => Button("Level_Btn" + i, levels)).ToArray();
		Button("Back_Level", levels);
		var levelLocks = Enumerable.Range(2, 7).Select(i => Make("Level_Lock" + i, levels)).ToArray();

		var exit = Make("Exit", null);
		Button("Quit_Yes", exit);
		Button("Quit_No", exit);

		var adds = Make("Adds", null);
		adds.AddComponent<AndroidAdMobBannerInterstitial>();
		var banner = Make("AddsBanner", null);
		banner.AddComponent<AndroidAdMobBanner>();
		var loading = Hidden(Make("Loadingscreen", null));

		// Each of the four panels gets its own MainMenu with the same references, because Click
		// sends a button's message to its parent panel.
		foreach (var panel in new[] { menu, missions, levels, exit }) {
			var m = panel.AddComponent<MainMenu>();
			m.SoundOn = soundOn;
			m.SoundOff = soundOff;
			m.Elephant = elephant;
			m.Man = man;
			m.Mission_Selection_Lock = missionLocks;
			m.Mission_Selection_Btns = missionButtons;
			m.Level_Selection_Btns = levelButtons;
			m.Level_Selection_Lock = levelLocks;
			m.Mission_Selection = missions;
			m.Level_Selection = levels;
			m.Exit = exit;
			m.MainMenu_Selection = menu;
			m.Adds = adds;
			m.AddsBanner = banner;
			m.Loadingscreen = loading;
		}
		// The panels are hidden only after they are wired. Engine.Step starts a behaviour only
		// while it is active in the hierarchy, so a hidden panel's MainMenu gets Start when that
		// panel is first shown.
		Hidden(missions);
		Hidden(levels);
		Hidden(exit);
	}

	static void BuildLevel() {
		var game = Make("GameManager", null).AddComponent<GameMAnager>();
		game.GameOverGUI = Hidden(Make("GameOverGUI", null));
		game.GameCompleteGUI = Hidden(Make("GameCompleteGUI", null));
		game.GUI = Make("GUI", null);
		game.Levelno = Make("Levelno", game.GUI).AddComponent<UILabel>();
		game.BeastKilled = Make("BeastKilled", game.GUI).AddComponent<UILabel>();
		game.Life = Enumerable.Range(1, 3).Select(i => Make("Life" + i, game.GUI)).ToArray();
		// Spawn points in a row at z = 0, pets in a row at z = 20: every pet is 20 units or more from them.
		game.SpawnPoint = Enumerable.Range(0, 40).Select(i => Make("SpawnPoint" + (i + 1), null, i * 3)).ToArray();
		var kinds = new[] { "COW", "GOAT", "SHEEP" };
		// The pets alternate COW, GOAT, SHEEP, so Pets[0] is a cow and Pets[1] a goat. Pet i
		// stands at x = 3i, z = 20, straight across from spawn point i at x = 3i, z = 0.
		game.Pets = Enumerable.Range(0, 41).Select(i => Make(kinds[i % 3], null, i * 3, 20)).ToArray();
		foreach (var pet in game.Pets) pet.AddComponent<Animation>();
		// LION is listed twice, so the seven prefabs cover six kinds.
		game.Animals = new[] { "ELEPHANT", "BEAR", "FOX", "LION", "RHINOCEROS", "STANDARD_WOLF", "LION" }.Select(Beast).ToArray();

		Make("Pause", null);
		Make("RadarImg", null);
		Make("Player", null).tag = "Player";
		Make("Interstitial Ad", null).AddComponent<AndroidAdMobBannerInterstitial>();
		// The three humans stand 5 units apart at z = -10, each with a target 20 units ahead at z
		// = 10.
		Human("child", -20);
		Human("man", -25);
		Human("woman", -30);
	}

	static GameObject Beast(string name) {
		var beast = Make(name, null);
		beast.AddComponent<Animation>();
		beast.AddComponent<NavMeshAgent>();
		beast.AddComponent<Animal_Attack>();
		var body = Make("Body", beast);
		body.AddComponent<BodyHit>();
		body.AddComponent<BoxCollider>();
		var head = Make("Head", beast);
		head.AddComponent<HeadShot>();
		head.AddComponent<BoxCollider>();
		// Engine.Prefab takes the whole tree out of the scene, so the original gets no frames. A
		// copy made by Instantiate joins the scene under the name plus "(Clone)".
		return Engine.Prefab(beast);
	}

	static void Human(string name, float x) {
		var human = Make(name, null, x, -10);
		human.AddComponent<Animation>();
		human.AddComponent<Human_Behaviour>().Target = Make(name + "_Target", null, x, 10);
	}
}
