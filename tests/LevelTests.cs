/*
 * Checks the Levels scene by starting each run with the saved settings that level selection
 * leaves, playing it through typed commands, and asserting on objects, timer text, saved unlocks
 * and the host log. Play writes those settings, and RunToGoal is the shared route to a win.
 */
using UnityEngine;
using Xunit;

// Playing a level: the Levels scene, entered as level selection leaves it.
public class LevelTests
{
	static void Play(int level, int mode, int dino = 1, int unlocked = 1)
	{
		// Mode 1 keeps its level settings under keys ending in 1; any other mode uses the bare
		// keys. Play(3, 2) sets TimeChallenge 2, SelectedLevel 3 and UnlockedLevels 1.
		string suffix = mode == 1 ? "1" : "";
		Game.Begin("Levels", dino, level, ("TimeChallenge", mode), ("SelectedLevel" + suffix, level), ("UnlockedLevels" + suffix, unlocked));
	}

	// Runs straight ahead with the mouse stick until the goal six units ahead is reached.
	static void RunToGoal() => Game.Do("wait 1.1", "press 96 72", "move 96 200", "wait 5", "release", "wait 2");

	[Fact]
	public void A_level_starts_with_the_chosen_dino_at_its_start_its_goal_map_and_objective()
	{
		Play(3, 2, dino: 2);
		Game.Do("wait 0.1");
		Assert.Equal((false, true), (Game.Active("Dino1"), Game.Active("Dino2")));
		Assert.Equal(Game.At("Start3"), Game.At("Dino2"));
		Assert.Equal((false, true, false), (Game.Active("Goal2"), Game.Active("Goal3"), Game.Active("Goal4")));
		// Level 3 places the map camera at this fixed point.
		Assert.Equal(new Vector3(466, 58, 123.5f), Game.At("MapCamera"));
		Assert.Contains("text \"Cross the amazing Maze\"", Game.Do("show ObjText"));
		Assert.Contains("text \"in 2 minutes !!\"", Game.Do("show ObjText2"));
		Assert.True(Game.Active("Objective") && Game.Active("TimeBar"));
		Assert.False(Game.Active("Buttons") || Game.Active("MapCamera"));
		Game.Do("wait 1");
		Assert.False(Game.Active("Objective"));
		Assert.True(Game.Active("Buttons") && Game.Active("MapCamera"));

		// In mode 1 there is no time bar, and clicking OK closes the objective before its second
		// runs out.
		Play(1, 1);
		Game.Do("wait 0.1", "click OK");
		Assert.False(Game.Active("Objective") || Game.Active("TimeBar"));
	}

	[Fact]
	public void The_challenge_timer_counts_down_holds_under_a_panel_and_fails_once_at_zero()
	{
		Play(1, 2);
		// After 0.5 s the level 1 challenge shows a full minute; 11.1 s in it reads 00:49, and
		// under the pause panel it stays there.
		Assert.Contains("text \"01:00\"", Game.Do("wait 0.5", "show TimeText"));
		Assert.Contains("text \"00:49\"", Game.Do("wait 10.6", "show TimeText"));
		Assert.Contains("text \"00:49\"", Game.Do("click Pause", "wait 5", "show TimeText"));
		Assert.DoesNotContain("animation", Game.Do("show TimeText"));

		Play(1, 2);
		// At 52.5 s the text reads 00:09 and the warning animation plays.
		Assert.Contains("text \"00:09\", animation TimeAnims", Game.Do("wait 52", "show TimeText"));
		// The failure panel must not be up at 62.9 s and must be up by 63.1 s, once only, with the
		// buttons hidden.
		Game.Do("wait 10.4");
		Assert.Contains("animation idle", Game.Do("show Dino1"));
		Assert.False(Game.Active("ObjFail"));
		Game.Do("wait 0.2");
		Assert.True(Game.Active("ObjFail"));
		Assert.False(Game.Active("Buttons"));
		Assert.Contains("text \"00:00\"", Game.Do("wait 3", "show TimeText"));
		Assert.Equal(1, Game.Count("ad: AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID"));
		// A failed run leaves the unlock count at 1.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("UnlockedLevels"), Game.Count("log: Come")));
	}

	[Fact]
	public void Reaching_the_goal_wins_once_and_unlocks_the_next_level_of_that_mode()
	{
		Play(1, 2);
		RunToGoal();
		Assert.Equal(1, Game.Count("audio: goal reached"));
		Assert.False(Game.Named("Goal1").GetComponent<BoxCollider>().enabled);
		Assert.DoesNotContain("animation", Game.Do("show Goal1"));
		Assert.False(Game.Active("Ring1") || Game.Active("Arrow1"));
		// A win in mode 2 raises the bare key from 1 to 2; the mode 1 key was never set, so GetInt
		// gives 0.
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("UnlockedLevels"), PlayerPrefs.GetInt("UnlockedLevels1")));
		Assert.Contains("animation idle", Game.Do("show Dino1"));
		Assert.True(Game.Active("ObjSuccess"));
		Assert.False(Game.Active("ObjFail"));
		// The timer stops at the win, so five seconds later it still shows a time of 00:5x.
		Assert.Contains("text \"00:5", Game.Do("wait 5", "show TimeText"));
		Assert.Equal(1, Game.Count("ad: AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID"));
		// Loading the scene again restarts the timer and clears the success panel.
		Assert.Contains("text \"00:59\"", Game.Do("load Levels", "wait 2", "show TimeText"));
		Assert.False(Game.Active("ObjSuccess"));

		Play(1, 1, unlocked: 4);
		RunToGoal();
		Assert.True(Game.Active("ObjSuccess"));
		// Winning level 1 with 4 unlocked leaves the count at 4 rather than setting it to 2.
		Assert.Equal((4, 0), (PlayerPrefs.GetInt("UnlockedLevels1"), PlayerPrefs.GetInt("UnlockedLevels")));
		Assert.Equal(1, Game.Count("ad: AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID"));
	}

	[Fact]
	public void The_last_level_unlocks_nothing_past_the_thirtieth()
	{
		// With all thirty unlocked, a win keeps the count at 30.
		Play(30, 2, unlocked: 30);
		RunToGoal();
		Assert.True(Game.Active("ObjSuccess"));
		Assert.Equal(30, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void Pause_shows_its_panel_and_an_ad_and_hides_the_hud_but_not_over_another_panel()
	{
		Play(1, 2);
		// Escape while the objective is still up, within the first 1.1 s, does not pause.
		Game.Do("key Escape", "wait 1.1");
		Assert.False(Game.Active("PauseScreen"));
		Game.Do("click Pause");
		Assert.True(Game.Active("PauseScreen"));
		// The lower bound 0 also requires the click sound to be logged; the upper bound puts it
		// before the ad line.
		Assert.InRange(Host.Lines.IndexOf("audio: click"), 0, Host.Lines.IndexOf("ad: Chartboost interstitial at Default"));
		Assert.False(Game.Active("Buttons") || Game.Active("MapCamera"));
		Assert.False(Game.Named("Main Camera").GetComponent<SmoothFollowOld>().enabled);

		Play(1, 2);
		Game.Do("wait 1.1", "key Escape");
		Assert.True(Game.Active("PauseScreen"));
	}

	[Fact]
	public void The_mouse_stick_walks_runs_turns_and_backs_up_the_dino_and_goes_home_on_release()
	{
		Play(1, 1);
		// Pressing at 96, 72 hits the stick's home of (0.12, 0.15) in screen fractions, since 96 /
		// 800 = 0.12 and 72 / 480 = 0.15; moving up 28 px walks.
		Game.Do("wait 1.1", "press 96 72", "move 96 100");
		Assert.Contains("animation walk", Game.Do("wait 1", "show Dino1"));
		Assert.Equal(1, Game.Count("audio: walk"));
		float walked = Game.At("Dino1").z;
		Game.Do("move 96 400");
		// Dragging to y = 400 is clamped so the stick stops at 0.25, that is 120 px, 48 px above
		// home.
		Assert.InRange(Game.At("Joystick").y, 0.249f, 0.251f);
		Assert.Contains("animation run", Game.Do("wait 1", "show Dino1"));
		Assert.Equal(1, Game.Count("audio: run"));
		Assert.InRange(Game.At("Dino1").z - walked, 1.4f, 1.6f);
		// Dragging right of the stick turns the dino to a heading between 5 and 180 degrees.
		Game.Do("move 180 120", "wait 0.5");
		Assert.InRange(Game.Named("Dino1").transform.eulerAngles.y, 5, 180);
		Game.Do("release");
		Assert.Equal(new Vector3(0.12f, 0.15f, 0), Game.At("Joystick"));
		Assert.Contains("animation idle", Game.Do("show Dino1"));

		Vector3 before = Game.At("Dino1");
		// Dragging 52 px below home for half a second is expected to shift the dino by 4.5 to 5.5
		// units.
		Game.Do("press 96 72", "move 96 20", "wait 0.5", "release");
		Assert.InRange(Vector3.Distance(before, Game.At("Dino1")), 4.5f, 5.5f);

		// On Android a 38 px drag already runs, at 1.4 to 1.6 units a second.
		Game.Do("platform Android", "wait 0.1", "press 96 72", "move 96 110");
		before = Game.At("Dino1");
		Assert.Contains("animation run", Game.Do("wait 1", "show Dino1"));
		Assert.InRange(Vector3.Distance(before, Game.At("Dino1")), 1.4f, 1.6f);
		Game.Do("release");
		Assert.Equal(new Vector3(0.12f, 0.15f, 0), Game.At("Joystick"));
	}

	[Fact]
	public void The_follow_camera_trails_the_pivot_turns_with_a_drag_and_closes_in_at_a_wall()
	{
		Play(1, 1);
		Game.Do("wait 4");
		Vector3 camera = Game.At("Main Camera"), pivot = Game.At("Dino1 Pivot");
		// After 4 s the camera sits 9.5 to 9.8 units behind the pivot along z, on the pivot's line
		// in x.
		Assert.InRange(pivot.z - camera.z, 9.5f, 9.8f);
		Assert.InRange(camera.x, -0.01f, 0.01f);
		// A 40 px drag away from the stick swings the camera to negative x.
		Game.Do("press 400 300", "move 440 300", "release", "wait 3");
		Assert.InRange(Game.At("Main Camera").x, -9.8f, -2f);

		Play(1, 1);
		// The wall is made after the scene loads; scaled (4, 4, 1) at z = -4, it stands between
		// the pivot and the camera's usual spot about ten units behind, so the camera must close
		// in to 3 to 3.5 units.
		var wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>();
		wall.transform.localScale = new Vector3(4, 4, 1);
		wall.transform.position = new Vector3(0, 1, -4);
		Game.Do("wait 4");
		Assert.InRange(Game.At("Dino1 Pivot").z - Game.At("Main Camera").z, 3, 3.5f);
	}

	[Fact]
	public void The_goal_ring_grows_and_fades_in_a_loop()
	{
		Play(1, 1);
		Transform ring = Game.Named("Ring1").transform;
		Material material = ring.GetComponent<Renderer>().material;
		// At 0.77 s the ring is near its largest scale and half faded; 0.78 s later the loop has
		// restarted near its start, small and nearly opaque.
		Game.Do("wait 0.77");
		Assert.InRange(ring.localScale.x, 12, 14);
		Assert.InRange(material.color.a, 0.45f, 0.55f);
		Game.Do("wait 0.78");
		Assert.InRange(ring.localScale.x, 1, 2);
		Assert.InRange(material.color.a, 0.95f, 1);
	}
}
