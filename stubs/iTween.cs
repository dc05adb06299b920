// Replacement for iTween: MoveTo, ScaleTo and RotateTo over "time" seconds or at "speed", with the
// linear, easeOutBounce and easeInOutElastic curves (linear where none is given), ping-pong loops
// and "oncomplete" sent to "oncompletetarget". Each tween is a component on the moved object, so
// it advances with the frames and stops with its object. A new tween replaces the one of its kind
// running on the object, unless it is the same tween asked for again: that one goes on.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeInOutElastic }
	public enum LoopType { pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float duration, elapsed;
	EaseType ease;
	bool pingPong, ended;
	string oncomplete;
	GameObject oncompletetarget;

	/// <summary>Keys are case-insensitive.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToArray()) tween.End();
	}

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		if (target.components.OfType<iTween>().Any(t => t.kind == kind && !t.ended && Same(t.args, args))) return;
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToArray()) old.End();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = tween.Value;
		Vector3 to = args.Contains("position") ? (Vector3)args["position"] : tween.from;
		if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
		tween.to = to;
		Vector3 d = to - tween.from;
		float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		tween.duration = args.Contains("speed") ? distance / Convert.ToSingle(args["speed"]) : args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.ease = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.pingPong = args.Contains("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		return a.Count == b.Count && a.Keys.Cast<object>().All(k => b.Contains(k) && Equals(a[k], b[k]));
	}

	Vector3 Value
	{
		get { return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles; }
		set
		{
			if (kind == "move") transform.position = value;
			else if (kind == "scale") transform.localScale = value;
			else transform.eulerAngles = value;
		}
	}

	void End()
	{
		ended = true;
		Destroy(this);
	}

	void Update()
	{
		if (ended) return;
		elapsed += Time.deltaTime;
		float t = elapsed < duration - 1e-4f ? elapsed / duration : 1;
		Value = from + (to - from) * Curve(t);
		if (t < 1) return;
		if (pingPong)
		{
			Vector3 back = from;
			from = to;
			to = back;
			elapsed = 0;
			return;
		}
		End();
		if (oncomplete != null) Engine.Send(oncompletetarget, oncomplete, null);
	}

	float Curve(float t)
	{
		if (ease == EaseType.easeOutBounce)
		{
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
		if (ease == EaseType.easeInOutElastic)
		{
			if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
			const float period = 0.45f, shift = period / 4;
			t = t * 2 - 1;
			double wave = Math.Sin((t - shift) * 2 * Math.PI / period);
			return (float)(t < 0 ? -0.5 * Math.Pow(2, 10 * t) * wave : Math.Pow(2, -10 * t) * wave * 0.5 + 1);
		}
		return t;
	}
}
