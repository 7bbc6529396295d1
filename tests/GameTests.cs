/*
 * Runs the example game through Player with typed key lines, then checks where P1 ends up, which
 * objects exist and what the HUD labels read. Each helper Play call reloads level 0, but the
 * scene, Input, GUI and Application state are static and shared by all tests, so Hud puts back the
 * platform and quit flag it changes.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	static GameObject Find (string name) => Scene.objects.Find (o => o.name == name);

	static GameObject Play (params string[] lines) {
		Player.Load (0);
		foreach (string line in lines)
			Player.Play (line);
		return Find ("P1");
	}

	[Fact]
	public void Steering () {
		Assert.Equal (new Vector3 (10, 0, 20), Play ("up", "down", "right", "up", "left", "left", "up").transform.position);
	}

	[Fact]
	public void FiringAndHits () {
		Play ("left", "up", "up");
		Assert.Null (Find ("projectile"));
		Player.Play ("right");
		Assert.StartsWith ("You won!", GUI.labels.Single ());
		Play ("a", "w", "w", "d");
		Assert.StartsWith ("You lost!", GUI.labels.Single ());
	}

	[Fact]
	public void EndScreen () {
		foreach (string key in new[] { "space", "r" }) {
			Player.Load ("player 1");
			Player.Play (key);
			Assert.NotNull (Find ("P1"));
		}
	}

	[Fact]
	public void Hud () {
		Play ("escape");
		Assert.Equal (new[] { "up\nleft, down, right", "w\na, s, d", "\n\n\n\n(this is you)" }, GUI.labels);
		Assert.False (Application.quit);
		Application.platform = RuntimePlatform.WindowsPlayer;
		Player.Play ("escape");
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.True (Application.quit);
		Application.quit = false;
	}

	[Fact]
	public void MakeMap () {
		Play ("");
		Assert.Equal (new Vector3 (30, 0, 20), Find ("blocker").transform.position);
		// The map rows hold 20 '#' cells: 7 in the top and bottom rows each and 2 in each of the
		// three middle rows.
		Assert.Equal (20, Scene.objects.Count (o => o.name == "solidBlocker"));
	}
}
