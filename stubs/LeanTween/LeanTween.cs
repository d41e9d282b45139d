// Stand-in for the LeanTween tweening library (LeanTween, LTDescr, LeanTweenType): a small working
// replacement. Tweens interpolate each frame (Time.deltaTime) with the named eases and call
// onUpdate/onComplete; a hidden runner object, made on first use, drives them from the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only these seven eases exist here; the real LeanTweenType has many more, such as easeOutBounce
/// and easeInOutSine.
/// </summary>
public enum LeanTweenType { linear, easeOutQuad, easeInOutQuad, easeInQuart, easeOutQuart, easeOutExpo, easeInBack }

public class LTDescr
{
	public int id { get; internal set; }
	internal GameObject target;
	internal float time, delay, passed;
	internal bool started, dead;
	internal LeanTweenType ease;
	internal float[] from, to;
	internal Func<float[]> get;
	internal Action<float[]> set;
	internal Action<float> onUpdate;
	internal Action onComplete;
	internal Action<object> onCompleteObj;

	public LTDescr setEase(LeanTweenType t) { ease = t; return this; }
	public LTDescr setEaseLinear() { return setEase(LeanTweenType.linear); }
	public LTDescr setEaseOutQuad() { return setEase(LeanTweenType.easeOutQuad); }
	public LTDescr setEaseInQuart() { return setEase(LeanTweenType.easeInQuart); }
	public LTDescr setEaseOutQuart() { return setEase(LeanTweenType.easeOutQuart); }
	public LTDescr setEaseOutExpo() { return setEase(LeanTweenType.easeOutExpo); }
	public LTDescr setEaseInBack() { return setEase(LeanTweenType.easeInBack); }
	public LTDescr setDelay(float d) { delay = d; return this; }
	public LTDescr setOnUpdate(Action<float> a) { onUpdate = a; return this; }
	public LTDescr setOnComplete(Action a) { onComplete = a; return this; }
	public LTDescr setOnComplete(Action<object> a) { onCompleteObj = a; return this; }

	static float Ease(LeanTweenType t, float r)
	{
		switch (t)
		{
			case LeanTweenType.easeOutQuad: return r * (2f - r);
			case LeanTweenType.easeInOutQuad: return r < 0.5f ? 2f * r * r : 1f - 2f * (1f - r) * (1f - r);
			case LeanTweenType.easeInQuart: return r * r * r * r;
			case LeanTweenType.easeOutQuart: return 1f - (float)Math.Pow(1f - r, 4);
			case LeanTweenType.easeOutExpo: return 1f - (float)Math.Pow(2, -10 * r);
			case LeanTweenType.easeInBack: return r * r * (2.70158f * r - 1.70158f);
			default: return r;
		}
	}

	// Advances by dt; true when the tween has reached its end.
	internal bool Step(float dt)
	{
		if (delay > 0f)
		{
			delay -= dt;
			if (delay > 0f) return false;
			dt = -delay;
		}
		if (!started) { started = true; from = get(); }
		passed += dt;
		float r = time > 0f ? Math.Min(passed / time, 1f) : 1f, e = Ease(ease, r);
		float[] v = new float[to.Length];
		for (int i = 0; i < v.Length; i++) v[i] = r >= 1f ? to[i] : from[i] + (to[i] - from[i]) * e;
		if (set != null) set(v);
		if (onUpdate != null) onUpdate(v[0]);
		return r >= 1f;
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static int lastId;
	static Runner runner;

	sealed class Runner : MonoBehaviour
	{
		void Update() { Tick(Time.deltaTime); }
	}

	/// <summary>
	/// maxSimultaneousTweens is ignored here, as the tween list has no cap; the real init sizes its
	/// fixed pool of tweens by it.
	/// </summary>
	public static void init(int maxSimultaneousTweens) { EnsureRunner(); }

	// Made on first use; made again (forgetting old tweens) once UnityHost.Reset has dropped it.
	static void EnsureRunner()
	{
		if (runner != null && UnityHost.Find<Runner>() == runner) return;
		tweens.Clear();
		var go = new GameObject("~LeanTween");
		UnityEngine.Object.DontDestroyOnLoad(go);
		runner = go.AddComponent<Runner>();
	}

	static void Tick(float dt)
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (d.dead) continue;
			bool gone = (object)d.target != null && d.target == null;
			if (!gone && !d.Step(dt)) continue;
			d.dead = true;
			tweens.Remove(d);
			if (gone) continue;
			if (d.onComplete != null) d.onComplete();
			if (d.onCompleteObj != null) d.onCompleteObj(d);
		}
	}

	static LTDescr Add(GameObject target, float time, Func<float[]> get, float[] to, Action<float[]> set)
	{
		EnsureRunner();
		// Ids here simply count up from 1; the real library's ids pack a counter together with the
		// tween's pool slot.
		var d = new LTDescr { id = ++lastId, target = target, time = time, get = get, to = to, set = set };
		tweens.Add(d);
		return d;
	}

	static float[] F(Vector3 v) { return new[] { v.x, v.y, v.z }; }
	static Vector3 V(float[] a) { return new Vector3(a[0], a[1], a[2]); }

	public static LTDescr value(float from, float to, float time) { return value(null, from, to, time); }

	public static LTDescr value(GameObject go, float from, float to, float time)
	{
		return Add(go, time, () => new[] { from }, new[] { to }, null);
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		return Add(go, time, () => F(go.transform.localScale), F(to), v => go.transform.localScale = V(v));
	}

	public static LTDescr move(GameObject go, Vector3 to, float time)
	{
		return Add(go, time, () => F(go.transform.position), F(to), v => go.transform.position = V(v));
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		return Add(go, time, () => F(go.transform.localPosition), F(to), v => go.transform.localPosition = V(v));
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		return Add(go, time, () => new[] { go.transform.localPosition.x }, new[] { to }, v =>
		{
			Vector3 p = go.transform.localPosition;
			p.x = v[0];
			go.transform.localPosition = p;
		});
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		return Add(go, time, () => new[] { go.transform.localPosition.y }, new[] { to }, v =>
		{
			Vector3 p = go.transform.localPosition;
			p.y = v[0];
			go.transform.localPosition = p;
		});
	}

	public static LTDescr alphaCanvas(CanvasGroup cg, float to, float time)
	{
		return Add(cg.gameObject, time, () => new[] { cg.alpha }, new[] { to }, v => cg.alpha = v[0]);
	}

	// Tweens the color of the UI graphic (Image, Text...) on the RectTransform's object.
	public static LTDescr color(RectTransform rt, Color to, float time)
	{
		Graphic g = rt.GetComponent<Graphic>();
		return Add(rt.gameObject, time, () => { Color c = g.color; return new[] { c.r, c.g, c.b, c.a }; },
			new[] { to.r, to.g, to.b, to.a }, v => g.color = new Color(v[0], v[1], v[2], v[3]));
	}

	public static bool isTweening(RectTransform rt) { return tweens.Any(d => ReferenceEquals(d.target, rt.gameObject)); }

	public static LTDescr descr(int id) { return tweens.FirstOrDefault(d => d.id == id); }

	static void Cancel(Func<LTDescr, bool> which)
	{
		foreach (LTDescr d in tweens.Where(which).ToList())
		{
			d.dead = true;
			tweens.Remove(d);
		}
	}

	public static void cancel(int id) { Cancel(d => d.id == id); }
	public static void cancel(GameObject go) { Cancel(d => ReferenceEquals(d.target, go)); }
	public static void cancel(RectTransform rt) { cancel(rt.gameObject); }

	// Not in the real library; the game calls it: stops (without completing) every running tween
	// except the listed ones.
	public static void ForceStopNotCase(List<LTDescr> keep) { Cancel(d => !keep.Contains(d)); }
}
