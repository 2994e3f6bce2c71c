// Stand-in for iTween, the tweening library: a small working replacement written from this game's
// calls. A tween is a component on its object, advanced by the engine's frames; at the end of each
// pass it sends "oncomplete" to "oncompletetarget" (default: the tweened object).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutElastic, easeOutCubic, easeInOutCirc, easeInBounce, easeOutBounce, easeInQuad }
	public enum LoopType { none, loop, pingPong }
	enum Kind { Move, Rotate, Scale, Punch }

	static readonly string[] axisNames = { "x", "y", "z" };
	Kind kind;
	readonly float?[] axes = new float?[3];
	bool local, running, stopped, backwards;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;
	string oncomplete;
	GameObject target;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Punch); }

	/// <summary>Removes all of the object's tweens without calling oncomplete.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>())
		{
			tween.stopped = true;
			Destroy(tween);
		}
	}

	static void Launch(GameObject obj, Hashtable args, Kind kind)
	{
		iTween tween = obj.AddComponent<iTween>();
		tween.kind = kind;
		for (int i = 0; i < 3; i++)
			if (args.ContainsKey(axisNames[i])) tween.axes[i] = Convert.ToSingle(args[axisNames[i]]);
		// Only time sets the length here; a speed argument, which iTween accepts in place of time,
		// is ignored.
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		// Without an easetype this stub runs linear, whereas iTween's own default is easeOutExpo.
		tween.ease = args["easetype"] is EaseType ease ? ease : EaseType.linear;
		tween.loop = args["looptype"] is LoopType loop ? loop : LoopType.none;
		tween.local = args["islocal"] is bool local && local;
		tween.oncomplete = args["oncomplete"] as string;
		tween.target = args["oncompletetarget"] as GameObject ?? obj;
		if (tween.time <= 0f && tween.delay <= 0f)
		{
			tween.Begin();
			tween.Apply(1f);
			tween.PassEnd();
		}
	}

	void Update()
	{
		if (stopped) return;
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0.0001f) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float percent = time <= 0f ? 1f : Math.Min(1f, elapsed / time);
		Apply(percent);
		if (percent >= 1f) PassEnd();
	}

	/// <summary>Reads the start value; a running tween of the same kind on the object gives way.</summary>
	void Begin()
	{
		foreach (iTween other in gameObject.components.OfType<iTween>())
		{
			if (other == this || !other.running || other.kind != kind) continue;
			other.stopped = true;
			Destroy(other);
		}
		running = true;
		from = Value;
		to = kind == Kind.Punch ? new Vector3() : from;
		for (int i = 0; i < 3; i++)
			if (axes[i] is float value) Set(ref to, i, value);
	}

	void Apply(float percent)
	{
		Vector3 value = Value;
		for (int i = 0; i < 3; i++)
		{
			if (axes[i] == null) continue;
			float start = Get(from, i), end = Get(to, i);
			if (kind == Kind.Punch)
				Set(ref value, i, start + end * (1f - percent) * (float)Math.Sin(percent * Math.PI * 6));
			else
				Set(ref value, i, start + (end - start) * Ease(ease, backwards ? 1f - percent : percent));
		}
		Value = value;
	}

	void PassEnd()
	{
		if (loop == LoopType.none)
		{
			stopped = true;
			Destroy(this);
		}
		else
		{
			elapsed = 0f;
			backwards = loop == LoopType.pingPong && !backwards;
		}
		// The message is sent with no argument here; oncompleteparams, which iTween passes along
		// with it, is ignored.
		if (!string.IsNullOrEmpty(oncomplete)) target.SendMessage(oncomplete);
	}

	Vector3 Value
	{
		get
		{
			switch (kind)
			{
				case Kind.Rotate: return transform.localEulerAngles;
				case Kind.Scale: return transform.localScale;
				default: return local ? transform.localPosition : transform.position;
			}
		}
		set
		{
			switch (kind)
			{
				case Kind.Rotate: transform.localEulerAngles = value; break;
				case Kind.Scale: transform.localScale = value; break;
				default:
					if (local) transform.localPosition = value;
					else transform.position = value;
					break;
			}
		}
	}

	static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

	static void Set(ref Vector3 v, int axis, float value)
	{
		if (axis == 0) v.x = value;
		else if (axis == 1) v.y = value;
		else v.z = value;
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeOutElastic:
				return t <= 0f || t >= 1f ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
			case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeInOutCirc:
				return t < 0.5f ? (1f - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : ((float)Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2)) + 1) / 2;
			case EaseType.easeInBounce: return 1f - Bounce(1f - t);
			case EaseType.easeOutBounce: return Bounce(t);
			case EaseType.easeInQuad: return t * t;
			default: return t;
		}
	}

	static float Bounce(float t)
	{
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5 / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}
}
