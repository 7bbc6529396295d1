// The Unity player's part: builds each level and plays frames from typed keys.
using UnityEngine;
using static UnityEngine.Component;

public static class Player {
	// Level 0 is the game; an end level is named by its victor.
	public static void Load (object level) {
		// Resetting Application.level stops Play from reloading this level after every following
		// frame.
		Scene.objects.Clear ();
		Application.level = null;
		// A string level builds only the end screen, a Dead object holding the victor's name.
		if (level is string victor) {
			Instantiate (new GameObject ("Dead", new Dead { victor = victor }));
			return;
		}
		// A colour for each character; the rows read the same from the bottom.
		string rows = "#######" + "#.....#" + "#..x..#" + "#.....#" + "#######";
		// Each pixel's red channel holds a character code, so the two blocker colours pick out the
		// 'x' and '#' cells.
		Instantiate (new GameObject ("MakeMap", new MakeMap {
			map = new Texture2D { width = 7, pixels = rows.Select (c => new Color (c, 0, 0)).ToArray () },
			blockerColor = new Color ('x', 0, 0), solidBlockerColor = new Color ('#', 0, 0), blockSize = new Vector2 (10, 10), bangMake = true,
			blocker = new GameObject ("blocker", new Collider ()) { layer = 10 },
			solidBlocker = new GameObject ("solidBlocker", new Collider ()) { layer = 10 }
		}));
		// Built but not instantiated, so it stays out of Scene.objects; both players share this
		// one object.
		GameObject projectile = new GameObject ("projectile", new Projectile { speed = 2 }, new Collider ());
		// Layers 8 and 9 make each player the other's enemy; both masks hold only layer 10, the
		// blockers' layer.
		Instantiate (new GameObject ("P1", new GridMovement { enemyLayer = 9, movementMask = new LayerMask (1 << 10), moveTime = 0.2f, projectile = projectile,
			defeatScreen = "player 2" }, new Collider ()) { layer = 8 }, new Vector3 (10, 0, 10));
		Instantiate (new GameObject ("P2", new GridMovement { upKey = "w", downKey = "s", leftKey = "a", rightKey = "d", playerString = "P2", enemyLayer = 8,
			movementMask = new LayerMask (1 << 10), moveTime = 0.2f, projectile = projectile, defeatScreen = "player 1" }, new Collider ()) { layer = 9 },
			new Vector3 (50, 0, 30), new Quaternion (new Vector3 (0, 180, 0)));
		Instantiate (new GameObject ("Instructions", new Instructions ()));
	}

	/// <summary>
	/// Keys are held on frame 0 and released on frame 1; at the stub's 0.02 s step the 50 frames
	/// make one second, and a level asked for mid-line loads at once.
	/// </summary>
	public static void Play (string line) {
		string[] keys = line.Split (' ');
		for (int frame = 0; frame < 50; frame++) {
			Input.held = frame == 0 ? keys : new string[0];
			Input.released = frame == 1 ? keys : new string[0];
			Scene.Frame ();
			if (Application.level != null)
				Load (Application.level);
		}
	}

	/// <summary>
	/// Runs until input ends or Application.quit is set, printing each GridMovement object and the
	/// last frame's labels after each line.
	/// </summary>
	static void Main () {
		Load (0);
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			Play (line);
			foreach (GameObject o in Scene.objects.Where (o => o.GetComponent<GridMovement> () != null))
				Console.WriteLine ($"{o.name} at {o.transform.position} facing {o.transform.rotation.eulerAngles.y}");
			GUI.labels.ForEach (Console.WriteLine);
		}
	}
}
