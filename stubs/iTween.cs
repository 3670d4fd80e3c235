// Stand-in for the iTween tweening asset (not the asset itself): each tween is a component on its object
// that moves, scales, turns or shakes it over frames, and at its end sends OnComplete to OnCompleteTarget. Every ease type is interpolated linearly, and
// angles are in degrees. A tween begins at its call or once its delay has run out, and then ends any running tween of the same kind on its
// object where it stands, so the later call takes over.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBounce, easeOutBounce, spring }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, RotateBy, Shake }

	Kind kind;
	Hashtable args;
	bool local, begun;
	float duration, delay, elapsed;
	LoopType loop;
	Vector3 from, to;

	public static Hashtable Hash(params object[] keysAndValues)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < keysAndValues.Length; i += 2) h[keysAndValues[i]] = keysAndValues[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, Kind.Rotate, args); }
	public static void RotateBy(GameObject target, Hashtable args) { Add(target, Kind.RotateBy, args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Add(target, Kind.Shake, args); }

	/// <summary>Ends every tween on the object where it stands.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) Destroy(t);
	}

	static void Add(GameObject target, Kind kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.delay = Number("delay", 0, args);
		t.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (t.delay <= 0) t.TakeOver();
	}

	/// <summary>Ends the running tweens of this kind on the object where they stand, so this one takes over.</summary>
	void TakeOver()
	{
		foreach (iTween older in gameObject.GetComponents<iTween>()) if (older.begun && older.kind == kind) Destroy(older);
	}

	static float Number(string key, float otherwise, Hashtable args)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Current
	{
		get
		{
			if (kind == Kind.Move) return local ? transform.localPosition : transform.position;
			if (kind == Kind.Scale) return transform.localScale;
			return local || kind != Kind.Rotate ? transform.localEulerAngles : transform.eulerAngles;
		}
		set
		{
			if (kind == Kind.Move && local) transform.localPosition = value;
			else if (kind == Kind.Move) transform.position = value;
			else if (kind == Kind.Scale) transform.localScale = value;
			else if (local || kind != Kind.Rotate) transform.localEulerAngles = value;
			else transform.eulerAngles = value;
		}
	}

	/// <summary>The target is taken from where the object stands when the delay has run out.</summary>
	void Begin()
	{
		TakeOver();
		begun = true;
		from = Current;
		string vectorKey = kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "amount";
		Vector3 given = args.ContainsKey(vectorKey) ? (Vector3)args[vectorKey] : kind == Kind.RotateBy || kind == Kind.Shake ? Vector3.zero : from;
		given = new Vector3(Number("x", given.x, args), Number("y", given.y, args), Number("z", given.z, args));
		if (kind == Kind.Rotate) given = from + new Vector3(Turn(from.x, given.x), Turn(from.y, given.y), Turn(from.z, given.z));
		to = kind == Kind.RotateBy ? from + given : given;
		float distance = kind == Kind.Shake ? 0 : (to - from).magnitude;
		duration = args.ContainsKey("speed") ? distance / Number("speed", 1, args) : Number("time", 1, args);
	}

	static float Turn(float from, float to)
	{
		float d = (to - from) % 360;
		return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
	}

	void Update()
	{
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (!begun) Begin();
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
		if (kind == Kind.Shake)
		{
			Vector3 shake = new Vector3(to.x * UnityEngine.Random.Range(-1f, 1f), to.y * UnityEngine.Random.Range(-1f, 1f), to.z * UnityEngine.Random.Range(-1f, 1f));
			Current = t < 1 ? from + shake * (1 - t) : from;
		}
		else Current = from + (to - from) * t;
		if (t < 1) return;
		if (loop == LoopType.none)
		{
			Destroy(this);
			if (args.ContainsKey("OnComplete")) Engine.Send((GameObject)args["OnCompleteTarget"] ?? gameObject, (string)args["OnComplete"]);
			return;
		}
		elapsed = 0;
		if (loop == LoopType.pingPong) { Vector3 back = from; from = to; to = back; }
		else if (kind != Kind.Shake) Current = from;
	}
}
