// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): input, time, the
// application, saved settings, physics queries and scene loading, with only the members the game's scripts call.
// Not Unity; not rebuilt. The host (Host.cs) sets the input and runs the frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	// Set by the host for each frame. Touches, as Unity does, also drive the mouse button 0.
	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool held, pressed, released;
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode key;

		public static Vector3 mousePosition => pointer;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
		public static bool GetMouseButtonUp(int button) => button == 0 && released;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKey(KeyCode code) => code != KeyCode.None && key == code;
		public static bool GetKeyDown(KeyCode code) => GetKey(code);
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 480;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsEditor;
		public static string loadedLevelName => Host.scene;

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void OpenURL(string url) => Host.Log("url: " + url);
		public static void Quit() => Host.Log("quit");
	}

	// Kept for the run.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void Save() { }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log("log: " + message);

		// Draws in the editor's scene view only: nothing here.
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
	}

	// Rays against the enabled box colliders of active objects; a box that holds the ray's origin is not hit.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			if (d.magnitude == 0) return false;
			foreach (BoxCollider box in Host.Colliders<BoxCollider>()) {
				Vector3 c = box.transform.position, h = box.lossyHalf;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++) {
					float o = axis == 0 ? origin.x - c.x : axis == 1 ? origin.y - c.y : origin.z - c.z;
					float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z, e = axis == 0 ? h.x : axis == 1 ? h.y : h.z;
					if (v == 0) {
						if (System.Math.Abs(o) > e) far = -1;
						continue;
					}
					float t1 = (-e - o) / v, t2 = (e - o) / v;
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near <= maxDistance && near < hit.distance)
					hit = new RaycastHit { collider = box, point = origin + d * near, distance = near };
			}
			return hit.collider != null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// The load happens at the end of the frame.
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Host.pending = sceneName;
	}
}

namespace UnityEngine.UI
{
	// A UI button as the inspector wires it: on release it calls the named method on the target object.
	public class Button : MonoBehaviour
	{
		public GameObject target;
		public string method;

		void OnMouseUp() => target.SendMessage(method);
	}
}
