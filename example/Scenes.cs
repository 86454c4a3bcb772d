// The host's part: what each scene holds, as the Unity editor's scenes would, with the names, tags, components and
// inspector values that the game's scripts look up, and blank placeholders for art and sound. Clickable HUD objects
// sit in front of the orthographic HudCamera, so that an object's world x, y is its screen point in pixels.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Host.Register("LoadingScene", Loading);
		Host.Register("MainMenuScene", MainMenu);
		Host.Register("DinoSelection", DinoSelectionScene);
		Host.Register("ModeSelection", ModeSelectionScene);
		Host.Register("LevelSelection", LevelSelection);
		Host.Register("Levels", Levels);
		Host.Register("FreeModeScene", FreeMode);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y, z are relative to the parent. A null tag
	/// leaves the object "Untagged".
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null)
	{
		var o = new GameObject(name);
		if (tag != null) o.tag = tag;
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// DialogButton gives the object touch-down and touch-up events for the scene's listener
	/// scripts to subscribe to.
	/// </summary>
	static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		GameObject button = Make(name, x, y, 0, parent);
		button.AddComponent<DialogButton>();
		return button;
	}

	/// <summary>
	/// The camera sits at the screen centre with orthographicSize equal to half the screen height,
	/// so ScreenPointToRay moves orthographicSize * 2 / Screen.height, which is one world unit per
	/// pixel. A click at pixel (400, 300) therefore lands on a button placed at (400, 300).
	/// </summary>
	static GameObject Hud(string music)
	{
		GameObject hud = Make("HudCamera", Screen.width / 2, Screen.height / 2, -10);
		hud.AddComponent<Camera>().orthographicSize = Screen.height / 2;
		hud.AddComponent<AudioSource>();
		var audio = hud.AddComponent<AudioScript>();
		audio.Music = new AudioClip(music);
		audio.ButtonClick = new AudioClip("click");
		// Twelve clips keep every index up to 11 valid for playMusic. Slots 6, 7 and 11 are then
		// given their walk, run and goal names.
		audio.Sounds = new AudioClip[12];
		for (int i = 0; i < audio.Sounds.Length; i++) audio.Sounds[i] = new AudioClip("sound " + i);
		audio.Sounds[6] = new AudioClip("walk");
		audio.Sounds[7] = new AudioClip("run");
		audio.Sounds[11] = new AudioClip("goal reached");
		return hud;
	}

	/// <summary>
	/// Deactivated objects are skipped by GameObject.Find and FindWithTag until SetActive(true)
	/// wakes them.
	/// </summary>
	static GameObject Inactive(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	// Player-tagged, with a CharacterController, an Animation and a Pivot-tagged child for the cameras.
	static GameObject Dino(string name, GameObject parent = null)
	{
		// Objects are listed in creation order, so when Dinos() builds five of them,
		// FindWithTag("Pivot") returns "Dino1 Pivot" while it is active.
		GameObject dino = Make(name, 0, 0, 0, parent, "Player");
		dino.AddComponent<CharacterController>();
		dino.AddComponent<Animation>();
		Make(name + " Pivot", 0, 1, 0, dino, "Pivot");
		return dino;
	}

	static GameObject[] Dinos()
	{
		var dinos = new GameObject[5];
		for (int i = 0; i < dinos.Length; i++) dinos[i] = Dino("Dino" + (i + 1));
		return dinos;
	}

	// The stick: a GUITexture at viewport (0.12, 0.15), 100 pixels square, that moves up to 0.1 of the screen.
	static GameObject Joystick(GameObject parent)
	{
		// HitTest turns the viewport point into pixels and adds the inset. On an 800 by 480 screen
		// the stick covers x 46 to 146 and y 22 to 122.
		GameObject stick = Make("Joystick", 0.12f, 0.15f, 0, parent);
		stick.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
		return stick;
	}

	static void Loading()
	{
		GameObject loading = Make("LoadingScene");
		loading.AddComponent<LoadingScene>();
		loading.AddComponent<GameIds>();
	}

	static void MainMenu()
	{
		Hud("menu music");
		var menu = Make("MainMenu").AddComponent<MainMenuClickListeners>();
		menu.Play = Button("Play", 400, 300);
		menu.RateUs = Button("RateUs", 250, 120);
		menu.MoreApps = Button("MoreApps", 550, 120);
		// The walking path is tagged DinoPos with three waypoint children, and the waypoint array
		// is sized to match.
		GameObject path = Make("DinoPath", tag: "DinoPos");
		Make("Waypoint1", 6, 0, 0, path);
		Make("Waypoint2", 6, 0, 6, path);
		Make("Waypoint3", 0, 0, 6, path);
		var walk = Dino("MenuDino").AddComponent<CharacterMovement>();
		walk.waypoint = new Transform[3];
		walk.pauseDuration = 1;
	}

	static void DinoSelectionScene()
	{
		Hud("selection music");
		var selection = Make("DinoSelection").AddComponent<DinoSelection>();
		selection.Back = Button("Back", 60, 430);
		selection.Select = Button("Select", 400, 60);
		selection.Forward = Button("Forward", 740, 240);
		selection.Backward = Button("Backward", 60, 240);
		// Each dino's local x is its spot minus the stand's 454, so its world x equals the spot.
		// Dino1 stands at x 544, in line with the Main Camera.
		GameObject stand = Make("Stand", 454, 0, 200);
		var orbit = stand.AddComponent<OrbitCamera>();
		orbit.target = stand.transform;
		float[] spots = { 544, 504, 456, 408, 364 };
		selection.Dino = new GameObject[5];
		for (int i = 0; i < 5; i++) selection.Dino[i] = Make("Dino" + (i + 1), spots[i] - 454, 0, 0, stand);
		Make("Main Camera", 544, 9, 184).AddComponent<Camera>();
	}

	static void ModeSelectionScene()
	{
		Hud("mode music");
		var mode = Make("ModeSelection").AddComponent<ModeSelection>();
		mode.FreeMode = Button("FreeMode", 400, 340);
		mode.Challenge = Button("Challenge", 400, 240);
		mode.Classic = Button("Classic", 400, 140);
		mode.Back = Button("Back", 60, 430);
		Make("Main Camera", 0, 10, -20, tag: "MainCamera").AddComponent<Camera>();
	}

	// Thirty level buttons in six columns, locked as built: collider off, lock child shown, half transparent.
	static void LevelSelection()
	{
		GameObject hud = Hud("level selection music");
		var levels = Make("MissionSelection").AddComponent<MissionSelection>();
		levels.HudCamera = hud.GetComponent<Camera>();
		levels.Buttons = new GameObject[30];
		for (int i = 0; i < 30; i++) {
			// Level i goes in column i % 6 and row i / 6. Level8 (i = 7) lands at (220, 320), 120
			// pixels apart across and 80 down. The scale of 60 makes its BoxCollider 60 pixels
			// square.
			GameObject button = Make("Level" + (i + 1), 100 + i % 6 * 120, 400 - i / 6 * 80);
			button.transform.localScale = new Vector3(60, 60, 1);
			button.AddComponent<BoxCollider>().enabled = false;
			button.AddComponent<Renderer>().material.color = new Color(1, 1, 1, 0.5f);
			button.AddComponent<Animation>().enabled = false;
			Make("Lock" + (i + 1), 0, 0, -1, button);
			levels.Buttons[i] = button;
		}
		levels.Loading = Inactive(Make("Loading", 400, 240));
		// The Back button is wired by target and method name to MissionSelection's BackButton.
		var back = Make("Back", 740, 450).AddComponent<Button>();
		back.target = levels.gameObject;
		back.method = "BackButton";
	}

	// Level n starts at (20(n-1), 0, 0) facing +z; its goal, 2 units square, is 6 units ahead.
	static void Levels()
	{
		Hud("maze music");
		var main = Make("MainScript").AddComponent<MainScript>();
		main.Positions = new Transform[30];
		main.Objectives = new GameObject[30];
		for (int i = 0; i < 30; i++) {
			// The goal's scale of 2 gives a box that holds any point within 1 unit of its centre
			// on each axis.
			main.Positions[i] = Make("Start" + (i + 1), 20 * i).transform;
			GameObject goal = Make("Goal" + (i + 1), 20 * i, 0, 6);
			goal.transform.localScale = new Vector3(2, 2, 2);
			goal.AddComponent<BoxCollider>();
			goal.AddComponent<Animation>().Play("GoalGlow");
			goal.AddComponent<ParkingScript>();
			GameObject ring = Make("Ring" + (i + 1), 0, 0, 0, goal);
			ring.AddComponent<Renderer>();
			ring.AddComponent<BlinkingScript>();
			// The parent's scale doubles the arrow's local height, placing it 2 units above the
			// goal.
			Make("Arrow" + (i + 1), 0, 1, 0, goal);
			main.Objectives[i] = goal;
		}
		// Controls and Pause sit under one Buttons parent, so deactivating Buttons hides both from
		// Find.
		main.Buttons = Make("Buttons");
		GameObject controls = Make("Controls", parent: main.Buttons);
		GameObject pause = Button("Pause", 760, 440, main.Buttons);
		main.PauseScreen = Inactive(Make("PauseScreen"));
		main.ObjFail = Inactive(Make("ObjFail"));
		main.ObjSuccess = Inactive(Make("ObjSuccess"));
		main.Objective = Make("Objective");
		main.ObjText = Make("ObjText", 0, 40, 0, main.Objective).AddComponent<TextMesh>();
		main.ObjText2 = Make("ObjText2", 0, 0, 0, main.Objective).AddComponent<TextMesh>();
		var ok = main.Objective.AddComponent<OkButton>();
		ok.OKbutton = Button("OK", 400, 120, main.Objective);
		ok.Objective = main.Objective;
		main.TimeBar = Make("TimeBar", 400, 450);
		main.TimeText = Make("TimeText", 0, 0, 0, main.TimeBar).AddComponent<TextMesh>();
		main.TimeText.gameObject.AddComponent<Animation>();
		main.MapCamera = Make("MapCamera");
		main.MapCamera.AddComponent<Camera>();
		GameObject[] dinos = Dinos();
		main.Player = dinos[0];
		main.Player2 = dinos[1];
		main.Player3 = dinos[2];
		main.Player4 = dinos[3];
		main.Player5 = dinos[4];
		var clicks = Make("ClickListeners").AddComponent<ClickListeners>();
		clicks.Controls = controls;
		clicks.Pause = pause;
		clicks.PauseObj = main.PauseScreen;
		clicks.Dinos = dinos;
		// Levels builds no mazes, so ClickListeners gets an empty array rather than null.
		clicks.Mazes = new GameObject[0];
		GameObject camera = Make("Main Camera", 0, 5, -10, tag: "MainCamera");
		camera.AddComponent<Camera>();
		// No target is given; SmoothFollowOld picks up the first active Pivot in LateUpdate.
		camera.AddComponent<SmoothFollowOld>();
		GameObject stick = Joystick(controls);
		var mouseStick = stick.AddComponent<PlayerJoyStickMouse>();
		mouseStick.MainCamera = camera.transform;
		mouseStick.maxJoyDelta = 0.1f;
		stick.AddComponent<MultiresolutionObject>();
	}

	// The intro camera flies the CameraPos waypoints, 30 units apart at 10 units a second.
	static void FreeMode()
	{
		Hud("free mode music");
		var clicks = Make("ClickListeners").AddComponent<ClickListeners>();
		// Free mode builds three mazes, unlike the empty array in Levels.
		clicks.Mazes = new GameObject[3];
		for (int i = 0; i < 3; i++) clicks.Mazes[i] = Make("Maze" + (i + 1));
		clicks.Dinos = Dinos();
		clicks.Controls = Make("Controls");
		clicks.Pause = Button("Pause", 760, 440);
		clicks.PauseObj = Inactive(Make("PauseObj"));
		GameObject objective = Inactive(Make("Objective"));
		var ok = objective.AddComponent<OkButton>();
		ok.OKbutton = Button("OK", 400, 120, objective);
		ok.Objective = objective;
		// Each leg of the path takes 3 s at speed 10.
		GameObject path = Make("CameraPath", tag: "CameraPos");
		Make("CameraPos1", 0, 40, -60, path);
		Make("CameraPos2", 30, 40, -60, path);
		Make("CameraPos3", 30, 40, -30, path);
		Make("CameraPos4", 0, 40, -30, path);
		GameObject camera = Make("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera>();
		var intro = camera.AddComponent<CamMovement>();
		intro.WayPoints = new Transform[4];
		intro.speed = 10;
		intro.Objective = objective;
		// The follow camera starts disabled, so only the intro movement drives the camera at
		// first.
		camera.AddComponent<SmoothFollowOld>().enabled = false;
		// Free mode uses the touch stick, while Levels uses the mouse stick.
		var touchStick = Joystick(clicks.Controls).AddComponent<PlayerJoyStick>();
		touchStick.MainCamera = camera.transform;
		touchStick.maxJoyDelta = 0.1f;
	}
}
