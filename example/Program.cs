// The host: builds each level in code (no scenes are written) and plays the events read from standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Host {

	static void Main () {
		// Build has to be registered before the first LoadLevel, because LoadLevel hands the level
		// name to Engine.buildLevel to create that level's objects.
		Engine.buildLevel = Build;
		Application.LoadLevel ("Menu");
		string line;
		// The loop ends at end of input or once a script has called Application.Quit. Each line
		// read prints one status line.
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Run (line));
		if (Application.hasQuit)
			Console.WriteLine ("quit");
	}

	// One host event; "wait" runs frames of 0.1 s. Returns the status line.
	public static string Run (string line) {
		// Empty entries are dropped, so repeated spaces are harmless. A line with fewer than two
		// words only reports the status.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length < 2)
			return Status ();
		// The frame count is the seconds times ten, rounded to even. For example, "wait 1.25"
		// gives 12.5, which rounds to 12 frames, and "wait 0" runs none.
		if (words[0] == "wait")
			for (int i = (int)Math.Round (float.Parse (words[1]) * 10); i > 0; i--)
				Engine.Step (0.1f);
		else
			GameObject.Find (words[0])?.SendMessage (words[1], words.Length > 2 ? words[2] : null);
		return Status ();
	}

	// Every level has the same layout.
	public static void Build (string level) {
		// The level name is not used, so every level gets these same objects.
		new GameObject ("GameController").AddComponent<GameController> ();
		new GameObject ("Transition").AddComponent<Transition> ().transitionTime = 1;
		new GameObject ("Button").AddComponent<ButtonChangePlayer> ();
		new GameObject ("Redirect").AddComponent<playAndRedirect> ();
		// The two sources last 2 and 3 seconds and show as tracks 1 and 2 in the status line.
		var music = new GameObject ("Level");
		var controller = music.AddComponent<levelController> ();
		(controller.audio = music.AddComponent<AudioSource> ()).length = 2;
		(controller.audio2 = music.AddComponent<AudioSource> ()).length = 3;
		// This makes two objects tagged Trap and one tagged Trap2. Each gets a SpriteRenderer
		// whose enabled flag decides whether Status lists it.
		foreach (var tag in new[] { "Trap", "Trap", "Trap2" })
			new GameObject (tag) { tag = tag }.AddComponent<SpriteRenderer> ();
		new GameObject ("Mover").AddComponent<AtStartMove> ().moviment = new TweenData {
			position = Target (3, 4), moveAxysX = true, moveAxysY = true, duration = 2
		};
		var drifter = new GameObject ("Drifter").AddComponent<MovimentByTween> ();
		drifter.initialPosition = Target (-2, 1);
		drifter.initialDuration = 1;
		new GameObject ("Portal").AddComponent<portal> ().scene_Name = "Level2";
		var camera = new GameObject ("Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<Viewport> ().aspect = new Vector2 { x = 16, y = 9 };
	}

	static Transform Target (float x, float y) {
		// Each call makes another object named Target, so Find("Target") only ever gives the first
		// of them.
		var target = new GameObject ("Target").transform;
		target.position = new Vector3 (x, y, 0);
		return target;
	}

	public static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	static string Status () {
		var level = Get<levelController> ("Level");
		// Only objects whose tag begins with Trap and whose renderer is enabled count. "tracks"
		// joins 1 and 2 for whichever sources are playing.
		var traps = Engine.objects.Where (o => o.tag.StartsWith ("Trap") && o.GetComponent<SpriteRenderer> ().enabled);
		return string.Format ("level {0} | state {1} | timeScale {2} | alpha {3:F2} | isPlayer2 {4} | traps {5} | tracks {6}{7} | Mover {8} | Drifter {9} | aspect {10:F2}",
			Application.loadedLevelName, GameController.Controller.AtualGameState, Time.timeScale,
			Get<Transition> ("Transition").Alpha, GameController.isPlayer2,
			string.Join (",", traps.Select (o => o.tag)), level.audio.isPlaying ? "1" : "", level.audio2.isPlaying ? "2" : "",
			GameObject.Find ("Mover").transform.position, GameObject.Find ("Drifter").transform.position,
			Get<Camera> ("Camera").aspect);
	}
}
