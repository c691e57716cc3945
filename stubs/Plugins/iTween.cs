// Stand-in for the iTween tweening asset: MoveTo, RotateTo and ScaleTo with the Hash keys the
// game's scripts pass (read case-insensitively), run frame by frame on scaled time; Pause,
// Resume and Stop. Written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each MoveTo, RotateTo or ScaleTo adds one iTween component that in every Update moves the
/// transform from its value at launch toward the target by eased scaled time, loops or ends, then
/// sends oncomplete; Pause, Resume and Stop act on every tween on the object. Unlike iTween, which
/// defaults to easeOutExpo, a tween given no easetype moves linearly.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutElastic }

	public enum LoopType { none, loop, pingPong }

	/// <summary>Seconds one pass takes; a script may change it while the tween runs.</summary>
	public float time = 1f;

	string kind, oncomplete;
	GameObject oncompletetarget;
	Vector3 from, to;
	float delay, elapsed;
	bool islocal, paused, stopped, backwards;
	EaseType ease;
	LoopType loop;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

	public static void Pause(GameObject target)
	{
		foreach (iTween t in On(target)) t.paused = true;
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween t in On(target)) t.paused = false;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in On(target)) t.End();
	}

	static List<iTween> On(GameObject target) => target.components.OfType<iTween>().ToList();

	// A new tween replaces one of the same kind on the object.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in On(target))
			if (old.kind == kind) old.End();
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.islocal = kind == "scale" || (args["islocal"] is bool b && b);
		t.from = t.Current();
		t.to = args["position"] is Vector3 p ? p : t.from;
		if (args.ContainsKey("x")) t.to.x = Number(args["x"]);
		if (args.ContainsKey("y")) t.to.y = Number(args["y"]);
		if (args.ContainsKey("z")) t.to.z = Number(args["z"]);
		if (args.ContainsKey("time")) t.time = Number(args["time"]);
		if (args.ContainsKey("speed")) t.time = Vector3.Distance(t.from, t.to) / Number(args["speed"]);
		if (args.ContainsKey("delay")) t.delay = Number(args["delay"]);
		if (args["easetype"] is EaseType e) t.ease = e;
		if (args["looptype"] is LoopType l) t.loop = l;
		t.oncomplete = args["oncomplete"] as string;
		t.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	static float Number(object value) => Convert.ToSingle(value);

	void End()
	{
		stopped = true;
		Destroy(this);
	}

	Vector3 Current()
	{
		if (kind == "move") return islocal ? transform.localPosition : transform.position;
		if (kind == "rotate") return islocal ? transform.localEulerAngles : transform.eulerAngles;
		return transform.localScale;
	}

	void Apply(Vector3 v)
	{
		if (kind == "move") { if (islocal) transform.localPosition = v; else transform.position = v; }
		else if (kind == "rotate") { if (islocal) transform.localRotation = Quaternion.Euler(v); else transform.rotation = Quaternion.Euler(v); }
		else transform.localScale = v;
	}

	static float Ease(EaseType type, float t)
	{
		if (type == EaseType.easeOutSine) return MathF.Sin(t * MathF.PI / 2f);
		if (type == EaseType.easeOutElastic && t > 0f && t < 1f)
			return MathF.Pow(2f, -10f * t) * MathF.Sin((t * 10f - 0.75f) * 2f * MathF.PI / 3f) + 1f;
		return t;
	}

	void Update()
	{
		if (paused || stopped) return;
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		elapsed += Time.deltaTime;
		float t = time <= 0f ? 1f : Math.Min(1f, elapsed / time);
		float e = Ease(ease, backwards ? 1f - t : t);
		Apply(from + (to - from) * e);
		if (t < 1f) return;
		if (loop != LoopType.none)
		{
			elapsed = 0f;
			if (loop == LoopType.pingPong) backwards = !backwards;
			return;
		}
		End();
		if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
	}
}
