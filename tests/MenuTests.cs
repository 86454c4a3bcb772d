/*
 * These tests drive the game through text commands passed to Game.Do, which can return output such
 * as "no active object" or a shown object's animation. Each test opens a scene with Game.Begin and
 * then checks the active scene, object positions, angles and activity, sound and ad counts, and
 * the lines recorded in Host.Lines. StaticVariables and PlayerPrefs carry the chosen dino, mode
 * and level between scenes, so the checks read them straight after a click.
 */
using UnityEngine;
using Xunit;

// Loading, main menu, dino, mode and level selection.
public class MenuTests
{
	[Fact]
	public void The_start_opens_the_main_menu_after_one_and_a_half_seconds()
	{
		Host.Reset();
		Program.Start();
		// The two waits bracket the 1.5-second switch: at 1.4 s the loading scene is still shown,
		// and at 1.6 s the main menu is.
		Game.Do("wait 1.4");
		Assert.Equal("LoadingScene", Game.Scene);
		Game.Do("wait 0.2");
		Assert.Equal("MainMenuScene", Game.Scene);
	}

	[Fact]
	public void Main_menu_shows_an_ad_plays_music_and_its_buttons_open_their_pages()
	{
		Game.Begin("MainMenuScene");
		// Escape on the main menu is what records "quit" in Host.Lines, which is checked below.
		Game.Do("wait 0.1", "click RateUs", "click MoreApps", "key Escape");
		Assert.Equal(1, Game.Count("ad: Unity Ads"));
		Assert.Equal(1, Game.Count("audio: menu music"));
		Assert.True(Game.Named("HudCamera").GetComponent<AudioSource>().loop);
		// Only RateUs and MoreApps play the click sound, one each; Escape adds none.
		Assert.Equal(2, Game.Count("audio: click"));
		Assert.Contains("url: https://play.google.com/store/apps/details?id=com.samplestudio.wild.dinosaur.maze.runner.simulator", Host.Lines);
		Assert.Contains("url: https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en", Host.Lines);
		Assert.Contains("quit", Host.Lines);
		Game.Do("click Play");
		Assert.Equal("DinoSelection", Game.Scene);
	}

	[Fact]
	public void Menu_dino_walks_the_waypoints_in_order_pausing_at_each_then_idles()
	{
		Game.Begin("MainMenuScene");
		Game.Do("wait 2.2");
		// A tolerance of 0.3 units allows for the dino stopping just short of a waypoint.
		Assert.InRange(Vector3.Distance(Game.At("MenuDino"), Game.At("Waypoint1")), 0, 0.3f);
		Vector3 paused = Game.At("MenuDino");
		// While paused the dino still reports the Walk animation, but its position is unchanged.
		Assert.Contains("animation Walk", Game.Do("wait 0.5", "show MenuDino"));
		Assert.Equal(paused, Game.At("MenuDino"));
		Game.Do("wait 3");
		Assert.InRange(Vector3.Distance(Game.At("MenuDino"), Game.At("Waypoint2")), 0, 0.3f);
		// After the last waypoint the dino switches to Idle.
		Assert.Contains("animation Idle", Game.Do("wait 6", "show MenuDino"));
		Assert.InRange(Vector3.Distance(Game.At("MenuDino"), Game.At("Waypoint3")), 0, 0.3f);
	}

	[Fact]
	public void Dino_selection_steps_within_one_to_five_and_glides_the_camera()
	{
		Game.Begin("DinoSelection");
		Game.Do("wait 0.1");
		// At dino 1, the lower bound, the Backward button is hidden.
		Assert.False(Game.Active("Backward"));
		Game.Do("click Forward", "wait 10");
		Assert.Equal(2, StaticVariables.DinoID);
		// After ten seconds the camera glide toward the second dino has settled with x between 504
		// and 505.
		Assert.InRange(Game.At("Main Camera").x, 504, 505);
		Game.Do("click Forward", "click Forward", "click Forward");
		Assert.Equal(5, StaticVariables.DinoID);
		// At dino 5 Forward is inactive, so the click finds no active object.
		Assert.StartsWith("no active object", Game.Do("click Forward"));
		Game.Do("click Backward", "click Backward", "click Backward", "click Backward");
		Assert.Equal(1, StaticVariables.DinoID);
		Assert.StartsWith("no active object", Game.Do("click Backward"));
		Game.Do("click Select");
		Assert.Equal("ModeSelection", Game.Scene);
		Game.Begin("DinoSelection");
		Game.Do("click Back");
		Assert.Equal("MainMenuScene", Game.Scene);
	}

	[Fact]
	public void A_one_finger_swipe_turns_the_dinos_stand_smoothly()
	{
		Game.Begin("DinoSelection");
		// The Android platform selects touch input; the finger moves 10 pixels to the right.
		Game.Do("platform Android", "press 400 240", "move 410 240");
		float early = Game.Named("Stand").transform.eulerAngles.y;
		Game.Do("release", "wait 2");
		// Just after the move the stand has turned only slightly below 360 degrees, and after
		// release it keeps easing to about 348.
		Assert.InRange(early, 350, 359.99f);
		Assert.InRange(Game.Named("Stand").transform.eulerAngles.y, 347.5f, 348.1f);
	}

	[Fact]
	public void Mode_selection_saves_the_mode_and_opens_its_scene()
	{
		Game.Begin("ModeSelection");
		Game.Do("wait 1");
		Assert.InRange(Game.Named("Main Camera").transform.eulerAngles.y, 19.5f, 20.5f);
		Game.Do("click Challenge");
		// Challenge stores 2 in TimeChallenge and Classic stores 1.
		Assert.Equal(("LevelSelection", 2), (Game.Scene, PlayerPrefs.GetInt("TimeChallenge")));
		Game.Do("load ModeSelection", "click Classic");
		Assert.Equal(("LevelSelection", 1), (Game.Scene, PlayerPrefs.GetInt("TimeChallenge")));
		Game.Do("load ModeSelection", "click FreeMode");
		Assert.Equal("FreeModeScene", Game.Scene);
		Game.Do("load ModeSelection", "click Back");
		Assert.Equal("DinoSelection", Game.Scene);
		Game.Do("load ModeSelection", "key Escape");
		Assert.Equal("DinoSelection", Game.Scene);
	}

	[Fact]
	public void Level_selection_unlocks_each_modes_own_progress_and_opens_an_unlocked_level()
	{
		// Mode 2 reads UnlockedLevels, which is 3, so levels 1 to 3 are open and the newest one,
		// Level3, is animated.
		Game.Begin("LevelSelection", prefs: new[] { ("TimeChallenge", 2), ("UnlockedLevels", 3), ("UnlockedLevels1", 5) });
		Game.Do("wait 0.1");
		Assert.False(Game.Active("Lock3"));
		Assert.True(Game.Active("Lock4"));
		Assert.True(Game.Named("Level3").GetComponent<Animation>().enabled);
		Assert.False(Game.Named("Level2").GetComponent<Animation>().enabled);
		Game.Do("click Level4");
		// Clicking a locked level keeps the scene unchanged.
		Assert.Equal("LevelSelection", Game.Scene);
		Game.Do("click Level2");
		Assert.Equal(("Levels", 2, 2), (Game.Scene, PlayerPrefs.GetInt("SelectedLevel"), StaticVariables.LevelCounter));

		// Mode 1 reads UnlockedLevels1 and writes SelectedLevel1, so SelectedLevel stays at 2.
		PlayerPrefs.SetInt("TimeChallenge", 1);
		Game.Do("load LevelSelection", "wait 0.1");
		Assert.False(Game.Active("Lock5"));
		Assert.True(Game.Active("Lock6"));
		Game.Do("click Level5");
		Assert.Equal(("Levels", 5, 2), (Game.Scene, PlayerPrefs.GetInt("SelectedLevel1"), PlayerPrefs.GetInt("SelectedLevel")));
	}

	[Fact]
	public void Level_selection_starts_each_mode_at_level_one_and_goes_back_to_mode_selection()
	{
		Game.Begin("LevelSelection", prefs: ("TimeChallenge", 1));
		Game.Do("wait 0.1");
		// With no saved progress, mode 1 sets its own counter to 1 and leaves UnlockedLevels at 0.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("UnlockedLevels1"), PlayerPrefs.GetInt("UnlockedLevels")));
		Assert.True(Game.Active("Lock2"));
		Game.Do("click Back");
		Assert.Equal("ModeSelection", Game.Scene);
		// Escape goes back to mode selection just as the Back button does.
		Game.Do("load LevelSelection", "key Escape");
		Assert.Equal("ModeSelection", Game.Scene);
	}
}
