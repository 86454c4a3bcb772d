// Stand-in for iTween, the tweening plug-in, which no registry serves: a small replacement with only the members the
// game calls, written from those calls. Each tween is a component on its object that runs frame by frame on the
// engine's clock, linearly, from the values the object has when the tween is asked for.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop }

	Hashtable args;
	Action<float> apply;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// To "position" (a Vector3 or a Transform's position); with "speed" the duration is distance / speed.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 from = t.position, to = args["position"] is Transform goal ? goal.position : (Vector3)args["position"];
		float duration = args.ContainsKey("speed") ? Vector3.Distance(from, to) / Number(args["speed"]) : TimeOf(args);
		Launch(target, args, duration, f => t.position = Vector3.Lerp(from, to, f));
	}

	// Turns the object to face the point.
	public static void LookTo(GameObject target, Vector3 point, float time)
	{
		Transform t = target.transform;
		Quaternion from = t.rotation, to = Quaternion.LookRotation(point - t.position);
		Launch(target, null, time, f => t.rotation = Quaternion.Slerp(from, to, f));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 from = t.localScale, to = (Vector3)args["scale"];
		Launch(target, args, TimeOf(args), f => t.localScale = Vector3.Lerp(from, to, f));
	}

	// To an alpha of the renderer's colour.
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Material material = target.GetComponent<Renderer>().material;
		float from = material.color.a, to = Number(args["amount"]);
		Launch(target, args, TimeOf(args), f => {
			Color c = material.color;
			c.a = Mathf.Lerp(from, to, f);
			material.color = c;
		});
	}

	static float Number(object value) => Convert.ToSingle(value);
	static float TimeOf(Hashtable args) => args.ContainsKey("time") ? Number(args["time"]) : 1;

	static void Launch(GameObject target, Hashtable args, float duration, Action<float> apply)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args ?? new Hashtable();
		tween.duration = duration;
		tween.apply = apply;
	}

	// A looping tween starts again from its start values each time it ends; any other sends "oncomplete" to
	// "oncompletetarget" (else to its own object) at its end, and stops.
	void Update()
	{
		bool loop = Equals(args["looptype"], LoopType.loop);
		elapsed += Time.deltaTime;
		if (loop && duration > 0) elapsed %= duration;
		float f = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
		apply(f);
		if (f < 1 || loop) return;
		enabled = false;
		if (args["oncomplete"] is string method) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(method);
	}
}
