// Stand-in for the GoKit tween library: moves position, local position, rotation or scale from the
// current value to the end value (or by it, when relative) over the duration, then calls onComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractGoTween { }

public class GoTweenConfig
{
	internal readonly List<KeyValuePair<string, Vector3>> ends = new List<KeyValuePair<string, Vector3>>();
	internal readonly List<bool> relative = new List<bool>();
	internal Action<AbstractGoTween> done;

	GoTweenConfig Add(string property, Vector3 end, bool isRelative)
	{
		ends.Add(new KeyValuePair<string, Vector3>(property, end));
		relative.Add(isRelative);
		return this;
	}
	public GoTweenConfig localPosition(Vector3 endValue, bool isRelative = false) { return Add("localPosition", endValue, isRelative); }
	public GoTweenConfig position(Vector3 endValue, bool isRelative = false) { return Add("position", endValue, isRelative); }
	public GoTweenConfig rotation(Vector3 endValue, bool isRelative = false) { return Add("eulerAngles", endValue, isRelative); }
	public GoTweenConfig scale(Vector3 endValue, bool isRelative = false) { return Add("localScale", endValue, isRelative); }
	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete) { done = onComplete; return this; }
}

public class GoTween : AbstractGoTween
{
	internal Transform target;
	internal float duration, elapsed;
	internal GoTweenConfig config;
	internal Vector3[] from, to;

	static Vector3 Get(Transform t, string p)
	{
		switch (p)
		{
		case "localPosition": return t.localPosition;
		case "position": return t.position;
		case "eulerAngles": return t.eulerAngles;
		default: return t.localScale;
		}
	}

	static void Set(Transform t, string p, Vector3 v)
	{
		switch (p)
		{
		case "localPosition": t.localPosition = v; break;
		case "position": t.position = v; break;
		case "eulerAngles": t.eulerAngles = v; break;
		default: t.localScale = v; break;
		}
	}

	internal void Begin()
	{
		int n = config.ends.Count;
		from = new Vector3[n];
		to = new Vector3[n];
		for (int i = 0; i < n; i++)
		{
			from[i] = Get(target, config.ends[i].Key);
			to[i] = config.relative[i] ? from[i] + config.ends[i].Value : config.ends[i].Value;
		}
	}

	/// <summary>Advances the tween by one frame; true once it has finished.</summary>
	internal bool Tick()
	{
		if (!target) return true;
		elapsed += Time.deltaTime;
		float k = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
		for (int i = 0; i < from.Length; i++) Set(target, config.ends[i].Key, Vector3.Lerp(from[i], to[i], k));
		if (k < 1f) return false;
		if (config.done != null) config.done(this);
		return true;
	}
}

public class Go : MonoBehaviour
{
	static readonly List<GoTween> running = new List<GoTween>();
	static bool hooked;

	/// <summary>
	/// Only a Transform target is tweened here, linearly from the values read at this call and
	/// stepped once per Host frame; GoKit itself also tweens properties of other kinds of object.
	/// </summary>
	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		if (!hooked)
		{
			hooked = true;
			Host.EachFrame(() => running.RemoveAll(t => t.Tick()));
		}
		GoTween tween = new GoTween();
		tween.target = target as Transform;
		tween.duration = duration;
		tween.config = config;
		tween.Begin();
		running.Add(tween);
		return tween;
	}
}
