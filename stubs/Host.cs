// Stand-in for the Unity engine's player loop: the host side that the example drives. It builds scenes from the
// builders registered by name, steps frames on a fixed clock, sets each frame's input, and keeps the log.
// Not Unity; not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;
		public static Action<string> Output;
		public static readonly List<string> Lines = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour script, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static string scene, pending;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly HashSet<(BoxCollider, CharacterController)> inside = new HashSet<(BoxCollider, CharacterController)>();
		static bool building;

		internal static void Log(string line)
		{
			Lines.Add(line);
			Output?.Invoke(line);
		}

		public static void Register(string sceneName, Action build) => builders[sceneName] = build;

		// Drops the old scene's objects, builds the named one whole, then wakes its active scripts.
		public static void Load(string sceneName)
		{
			if (!builders.TryGetValue(sceneName, out Action build)) throw new ArgumentException("no scene named " + sceneName);
			DropScene();
			scene = sceneName;
			building = true;
			try {
				build();
			} finally {
				building = false;
			}
			Log("scene: " + sceneName);
			foreach (GameObject o in objects.ToList()) Awaken(o);
		}

		static void DropScene()
		{
			objects.Clear();
			invokes.Clear();
			inside.Clear();
		}

		// Awake, once, for the scripts of an active object and of its active children.
		internal static void Awaken(GameObject o)
		{
			if (building || !o.activeInHierarchy) return;
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList()) {
				script.awoken = true;
				script.Call("Awake");
			}
			foreach (Transform child in o.transform.children.ToList()) Awaken(child.gameObject);
		}

		internal static IEnumerable<T> Colliders<T>() where T : Collider =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => c.enabled).ToList();

		// One frame: due Starts, the message to a pointed-at object, Updates, due Invokes, LateUpdates, triggers, then
		// a pending scene load.
		public static void Frame(GameObject pointed = null, string message = null)
		{
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			Func<MonoBehaviour, bool> live = s => s.enabled && s.awoken && s.gameObject.activeInHierarchy;
			foreach (MonoBehaviour s in scripts.Where(s => !s.started))
				if (live(s)) {
					s.started = true;
					s.Call("Start");
				}
			if (pointed != null && objects.Contains(pointed)) pointed.SendMessage(message);
			foreach (MonoBehaviour s in scripts)
				if (s.started && live(s)) s.Call("Update");
			foreach (var due in invokes.Where(i => i.at <= Time.time).ToList()) {
				invokes.Remove(due);
				due.script.Call(due.method);
			}
			foreach (MonoBehaviour s in scripts)
				if (s.started && live(s)) s.Call("LateUpdate");
			IEnumerable<BoxCollider> boxes = Colliders<BoxCollider>();
			foreach (CharacterController mover in Colliders<CharacterController>())
				foreach (BoxCollider box in boxes) {
					if (!box.Holds(mover.transform.position)) inside.Remove((box, mover));
					else if (inside.Add((box, mover))) box.gameObject.SendMessage("OnTriggerEnter", mover);
				}
			if (pending != null) {
				string next = pending;
				pending = null;
				Load(next);
			}
		}

		public static RuntimePlatform Platform { get => Application.platform; set => Application.platform = value; }
		public static bool TouchScreen => Platform == RuntimePlatform.Android || Platform == RuntimePlatform.IPhonePlayer;

		// The pointer: mouse button 0, and on a touch platform one finger too. Each runs one frame; between them the
		// pointer stays held where it is.
		public static void Press(float x, float y, GameObject pointed = null)
		{
			Input.pointer = new Vector3(x, y, 0);
			Input.held = Input.pressed = true;
			Pointer(TouchPhase.Began, new Vector2(0, 0), pointed, "OnMouseDown");
		}

		public static void Move(float x, float y)
		{
			Vector2 delta = new Vector2(x, y) - (Vector2)Input.pointer;
			Input.pointer = new Vector3(x, y, 0);
			Pointer(TouchPhase.Moved, delta, null, null);
		}

		// The frame that the button or finger lifts, then the first frame without it.
		public static void Release(GameObject pointed = null)
		{
			Input.held = false;
			Input.released = true;
			Pointer(TouchPhase.Ended, new Vector2(0, 0), pointed, "OnMouseUp");
			Frame();
		}

		static void Pointer(TouchPhase phase, Vector2 delta, GameObject pointed, string message)
		{
			if (TouchScreen) Input.touches = new[] { new Touch { position = Input.pointer, deltaPosition = delta, phase = phase } }.Concat(second).ToArray();
			Frame(pointed, message);
			Input.pressed = Input.released = false;
			Held();
		}

		static void Held() => Input.touches = (Input.held && TouchScreen ? new[] { new Touch { position = Input.pointer, phase = TouchPhase.Stationary } } : new Touch[0]).Concat(second).ToArray();

		// A second finger (fingerId 1) on a touch platform, listed after the pointer's finger and not driving the mouse:
		// down at (x, y), or moved there, for a frame, then held. Lift takes it off: that frame, then one without it.
		static Touch[] second = new Touch[0];

		public static void Finger(float x, float y) => Second(new Touch { fingerId = 1, position = new Vector2(x, y), phase = second.Length == 0 ? TouchPhase.Began : TouchPhase.Moved }, true);

		public static void Lift() => Second(second[0] with { phase = TouchPhase.Ended }, false);

		static void Second(Touch touch, bool held)
		{
			if (!TouchScreen) return;
			second = new[] { touch };
			Held();
			Frame();
			second = held ? new[] { touch with { phase = TouchPhase.Stationary } } : new Touch[0];
			Held();
			if (!held) Frame();
		}

		// Pointer down on an object's screen point (its world x, y), then up, with OnMouseDown and OnMouseUp to it.
		public static void Click(GameObject o)
		{
			Vector3 at = o.transform.position;
			Press(at.x, at.y, o);
			Release(o);
		}

		public static void Key(KeyCode code)
		{
			Input.key = code;
			Frame();
			Input.key = KeyCode.None;
		}

		// Any object of the scene by name, active or not.
		public static GameObject Named(string name) => objects.FirstOrDefault(o => o.name == name);

		public static string Describe(GameObject o)
		{
			string text = o.GetComponent<TextMesh>()?.text, clip = o.GetComponent<Animation>()?.playing;
			return $"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")}, position {o.transform.position}, rotation {o.transform.eulerAngles}"
				+ (text == null ? "" : $", text \"{text}\"") + (clip == null ? "" : ", animation " + clip);
		}

		public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.values;

		// A fresh run for a test: no scene, saved settings, clock, input or log carried over.
		public static void Reset()
		{
			DropScene();
			PlayerPrefs.values.Clear();
			Lines.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Platform = RuntimePlatform.WindowsEditor;
			Input.pointer = Vector3.zero;
			Input.key = KeyCode.None;
			Input.held = Input.pressed = Input.released = false;
			Input.touches = second = new Touch[0];
		}
	}
}
