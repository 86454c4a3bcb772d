/*
 * Checks free mode by starting a fresh run at FreeModeScene through Game.Begin, driving it with
 * typed commands through Game.Do, and asserting on object state and on the host's log lines. Each
 * test begins with Host.Reset inside Game.Begin, so every Count of a log line counts that test's
 * run only.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Free mode: the FreeModeScene, entered from mode selection.
public class FreeModeTests
{
	[Fact]
	public void Free_mode_starts_with_the_chosen_dino_one_random_maze_and_its_music()
	{
		Game.Begin("FreeModeScene", dino: 4);
		Game.Do("wait 0.1");
		// Dino 4 was chosen, so exactly the fourth of the five dinos may be active.
		Assert.Equal(new[] { false, false, false, true, false }, new[] { 1, 2, 3, 4, 5 }.Select(i => Game.Active("Dino" + i)));
		Assert.Single(new[] { 1, 2, 3 }, i => Game.Active("Maze" + i));
		Assert.Equal(1, Game.Count("audio: free mode music"));
		Assert.True(Game.Named("HudCamera").GetComponent<AudioSource>().loop);
	}

	[Fact]
	public void The_intro_camera_flies_the_waypoints_in_order_then_hands_over_and_shows_the_objective()
	{
		Game.Begin("FreeModeScene");
		Game.Do("wait 0.02");
		Assert.Equal(Game.At("CameraPos1"), Game.At("Main Camera"));
		// Each leg is waited 3.02 s, that is 151 frames of 0.02 s, and the camera need only be
		// within 0.3 units of the waypoint.
		foreach (var (seconds, waypoint) in new[] { ("3.02", "CameraPos2"), ("3.02", "CameraPos3") }) {
			Game.Do("wait " + seconds);
			Assert.InRange(Vector3.Distance(Game.At(waypoint), Game.At("Main Camera")), 0, 0.3f);
		}
		Game.Do("wait 2.2");
		Assert.InRange(Game.Named("Main Camera").transform.eulerAngles.y, 269, 271);
		Assert.False(Game.Named("Main Camera").GetComponent<SmoothFollowOld>().enabled || Game.Active("Objective"));
		Game.Do("wait 1");
		Assert.True(Game.Named("Main Camera").GetComponent<SmoothFollowOld>().enabled && Game.Active("Objective"));
		Game.Do("click OK");
		Assert.False(Game.Active("Objective"));
		Assert.Equal(1, Game.Count("audio: click"));
	}

	[Fact]
	public void The_touch_stick_turns_the_dino_to_the_camera_once_then_drives_it_by_tiers_until_its_finger_lifts()
	{
		Game.Begin("FreeModeScene");
		// Android makes the host a touch platform, so pointer commands also post a finger; the 10
		// s wait lets the intro flight and its hand-over finish first.
		Game.Do("platform Android", "wait 10");
		Transform dino = Game.Named("Dino1").transform, camera = Game.Named("Main Camera").transform;
		// The dino is set to face 90 degrees, away from the camera, so the stick's one-time turn
		// toward the camera heading is visible.
		dino.eulerAngles = new Vector3(0, 90, 0);
		float cameraHeading = camera.eulerAngles.y;
		Game.Do("press 96 72");
		Assert.Contains("animation walk", Game.Do("show Dino1"));
		Vector3 before = Game.At("Dino1");
		Game.Do("move 96 100");
		float heading = dino.eulerAngles.y;
		// Adding 360 before the modulo keeps the difference in 0..360, so a heading a few degrees
		// past the camera's also passes.
		Assert.InRange((heading - cameraHeading + 360) % 360, 0, 7);
		Assert.Equal(heading, camera.eulerAngles.y, 0.01f);
		Game.Do("wait 1");
		Assert.InRange(Vector3.Distance(before, Game.At("Dino1")), 0.85f, 0.95f);
		Assert.Equal(1, Game.Count("audio: walk"));
		Game.Do("move 96 130", "wait 0.1");
		Assert.Contains("animation run", Game.Do("show Dino1"));
		Assert.Equal(1, Game.Count("audio: run"));
		before = Game.At("Dino1");
		Game.Do("wait 1");
		Assert.InRange(Vector3.Distance(before, Game.At("Dino1")), 2.2f, 2.3f);
		Assert.Equal(heading, dino.eulerAngles.y, 0.01f);
		Game.Do("release");
		Assert.Equal(new Vector3(0.12f, 0.15f, 0), Game.At("Joystick"));
		Assert.Contains("animation idle", Game.Do("show Dino1"));
		// Held by a second finger, the stick keeps to that finger when the first one lifts.
		Game.Do("press 400 300", "finger 96 110", "release");
		before = Game.At("Dino1");
		Game.Do("wait 0.5");
		Assert.DoesNotContain(Host.Lines, line => line.StartsWith("log: IndexOutOfRangeException"));
		// The joystick's y is the finger's screen y over the screen height of 480.
		Assert.Equal(110f / 480, Game.At("Joystick").y, 0.001f);
		Assert.InRange(Vector3.Distance(before, Game.At("Dino1")), 0.8f, 1);
		Game.Do("lift");
		Assert.Equal(new Vector3(0.12f, 0.15f, 0), Game.At("Joystick"));
	}

	[Fact]
	public void Pause_in_free_mode_hides_the_controls_and_the_pause_button()
	{
		Game.Begin("FreeModeScene");
		Game.Do("wait 0.1");
		Assert.True(Game.Active("Controls") && Game.Active("Pause"));
		Game.Do("click Pause", "wait 0.1");
		Assert.True(Game.Active("PauseObj"));
		Assert.False(Game.Active("Controls") || Game.Active("Pause"));
		Assert.Equal(1, Game.Count("ad: Chartboost interstitial at Default"));
	}
}
