// A small working replacement for iTween, written from the calls in src/ (not from iTween's
// code): MoveTo, RotateTo and ScaleTo with the keys the scripts pass, Pause, Resume and Stop,
// and iTweenPath.GetPath. Each tween is a component on the object it moves, so it runs only
// while that object is active and goes with its level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutBounce, easeOutSine, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Rotate, Scale }

	Kind kind;
	Hashtable args;
	Vector3[] points;
	float[] distances;
	float time, delay, elapsed;
	bool paused, stopped;
	EaseType ease;
	LoopType loop;

	/// <summary>Key/value pairs; keys are matched without regard to case.</summary>
	public static Hashtable Hash(params object[] pairs)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2)
			hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

	public static void Pause(GameObject target) { foreach (var tween in Tweens(target)) tween.paused = true; }
	public static void Resume(GameObject target) { foreach (var tween in Tweens(target)) tween.paused = false; }

	/// <summary>Ends every tween on the object without its oncomplete.</summary>
	public static void Stop(GameObject target) { foreach (var tween in Tweens(target)) tween.End(); }

	static List<iTween> Tweens(GameObject target) { return target.components.OfType<iTween>().Where(t => !t.stopped).ToList(); }

	/// <summary>A new tween replaces a running one of the same kind on the object.</summary>
	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		foreach (var tween in Tweens(target).Where(t => t.kind == kind))
			tween.End();
		var added = target.AddComponent<iTween>();
		added.kind = kind;
		added.args = args;
		added.delay = Number("delay", 0, args);
		added.ease = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		added.loop = args.Contains("looptype") ? (LoopType)args["looptype"] : LoopType.none;
	}

	static float Number(string key, float fallback, Hashtable args) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }

	void End()
	{
		stopped = true;
		Destroy(this);
	}

	bool IsLocal { get { return args.Contains("islocal") && (bool)args["islocal"]; } }

	Vector3 Current
	{
		get
		{
			if (kind == Kind.Move)
				return IsLocal ? transform.localPosition : transform.position;
			if (kind == Kind.Rotate)
				return (IsLocal ? transform.localRotation : transform.rotation).eulerAngles;
			return transform.localScale;
		}
		set
		{
			if (kind == Kind.Move && IsLocal)
				transform.localPosition = value;
			else if (kind == Kind.Move)
				transform.position = value;
			else if (kind == Kind.Rotate && IsLocal)
				transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else if (kind == Kind.Rotate)
				transform.rotation = Quaternion.Euler(value.x, value.y, value.z);
			else
				transform.localScale = value;
		}
	}

	/// <summary>Taken when the delay is over: from where the object is to what the keys name.</summary>
	void Begin()
	{
		Vector3 from = Current, to = from;
		if (args.Contains("x")) to.x = Number("x", 0, args);
		if (args.Contains("y")) to.y = Number("y", 0, args);
		if (args.Contains("z")) to.z = Number("z", 0, args);
		if (args.Contains("position")) to = (Vector3)args["position"];
		points = args.Contains("path") ? new[] { from }.Concat((Vector3[])args["path"]).ToArray() : new[] { from, to };
		distances = new float[points.Length];
		for (int i = 1; i < points.Length; i++)
			distances[i] = distances[i - 1] + Length(points[i] - points[i - 1]);
		time = args.Contains("speed") ? distances[points.Length - 1] / Number("speed", 1, args) : Number("time", 1, args);
	}

	static float Length(Vector3 v) { return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z); }

	void Update()
	{
		if (stopped || paused)
			return;
		if (delay > 0)
		{
			delay -= Engine.deltaTime;
			return;
		}
		if (points == null)
			Begin();
		elapsed += Engine.deltaTime;
		float cycle = time > 0 ? elapsed / time : 1;
		float part = loop == LoopType.none ? Math.Min(cycle, 1) : loop == LoopType.loop ? cycle % 1 : 1 - Math.Abs(cycle % 2 - 1);
		Current = Along(Ease(ease, part));
		if (loop != LoopType.none || cycle < 1)
			return;
		End();
		if (args.Contains("oncomplete"))
			Engine.Send(args["oncompletetarget"] as GameObject ?? gameObject, (string)args["oncomplete"], null);
	}

	/// <summary>The point that far along the nodes; beyond either end it goes on along the end segment.</summary>
	Vector3 Along(float fraction)
	{
		float distance = fraction * distances[points.Length - 1];
		int i = 1;
		while (i < points.Length - 1 && distance > distances[i])
			i++;
		float span = distances[i] - distances[i - 1];
		float t = span > 0 ? (distance - distances[i - 1]) / span : fraction;
		Vector3 a = points[i - 1], b = points[i];
		return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	static float Ease(EaseType ease, float t)
	{
		switch (ease)
		{
			case EaseType.spring:
				return (float)(1 - (1 - t) * (1 - t) * Math.Cos(3 * Math.PI * t));
			case EaseType.easeOutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeOutElastic:
				return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((10 * t - 0.75) * 2 * Math.PI / 3) + 1);
			case EaseType.easeOutBounce:
				return Bounce(t);
			default:
				return t;
		}
	}

	/// <summary>Four falling arcs, each a quarter of the height of the one before.</summary>
	static float Bounce(float t)
	{
		const float k = 7.5625f, d = 2.75f;
		if (t < 1 / d)
			return k * t * t;
		if (t < 2 / d)
			return k * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5f / d)
			return k * (t -= 2.25f / d) * t + 0.9375f;
		return k * (t -= 2.625f / d) * t + 0.984375f;
	}
}

/// <summary>A named path of nodes that a level holds.</summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		var path = Engine.scene.SelectMany(g => g.components).OfType<iTweenPath>().FirstOrDefault(p => p.pathName == requestedName);
		return path == null ? null : path.nodes.ToArray();
	}
}
