// Stand-in for the Unity engine (UnityEngine): game objects, the transform tree and the components that the game's
// scripts use, with only the members they call. Not Unity; not rebuilt. The frame loop is in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public Animation animation => GetComponent<Animation>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Host.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour) Host.Awaken(this);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// Calls the named method on every script of this object that has it, private ones included.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Animation animation => GetComponent<Animation>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
		public static void print(object message) => Debug.Log(message);

		// A Unity message: a script's method found by name, whatever its access. An exception is logged, as Unity does.
		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Host.Log($"log: {e.InnerException.GetType().Name} in {GetType().Name}.{methodName}: {e.InnerException.Message}");
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Host-side: the local values are kept as they are.
		public Transform parent
		{
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index) => children[index];
		internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
			set {
				if (parent == null) {
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position), scale = parent.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	// Always orthographic: a screen point maps to a ray along the camera's forward.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		public Ray ScreenPointToRay(Vector3 screen)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 offset = transform.right * ((screen.x - Screen.width / 2f) * unit) + transform.up * ((screen.y - Screen.height / 2f) * unit);
			return new Ray(transform.position + offset, transform.forward);
		}
	}

	// Holds state only: the clip last played.
	public class Animation : Behaviour
	{
		internal string playing;

		public void Play(string animation) => playing = animation;
		public void Stop() => playing = null;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	// An axis-aligned box around the transform's position, sized by its scale.
	public class BoxCollider : Collider
	{
		internal bool Holds(Vector3 point)
		{
			Vector3 d = point - transform.position, half = lossyHalf;
			return Math.Abs(d.x) <= half.x && Math.Abs(d.y) <= half.y && Math.Abs(d.z) <= half.z;
		}

		internal Vector3 lossyHalf
		{
			get {
				Vector3 s = transform.lossyScale;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			}
		}
	}

	// Moves its transform; it does not collide.
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) => transform.position = transform.position + motion;
	}

	// A screen-space picture: the transform's x and y are its viewport position, pixelInset its pixel rectangle.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 at = transform.position;
			return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	// A blank placeholder sound: a name and nothing else.
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// Plays nothing; logs each clip it starts. A clip plays until it is replaced or stopped.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Host.Log("audio: " + clip.name);
		}

		public void PlayOneShot(AudioClip clip) => Host.Log("audio: " + clip.name);
	}
}
