// Small replacement for the iTween tweening script: MoveTo, RotateTo, ScaleTo, Pause, Resume and
// Hash, with the easings and loop types the scripts name. A tween is an iTween component on the
// object; it takes its start value when it starts and removes itself at its end.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each tween is a component on its object that, every frame, writes the eased share of the way
/// from start to target into the transform. Without an easetype the stub eases linearly, unlike
/// iTween, whose default ease is easeOutExpo.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeOutBack, easeInBack, easeOutSine }

	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	bool isLocal, paused;
	Vector3 from, to;
	Vector3[] path;
	float time, elapsed;
	EaseType easeType;
	LoopType loopType;

	/// <summary>Pairs of key and value; keys are read case-blind.</summary>
	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "rotate", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	public static void Pause (GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween> ()) {
			tween.paused = true;
		}
	}

	public static void Resume (GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween> ()) {
			tween.paused = false;
		}
	}

	/// <summary>A new tween replaces the one of the same kind running on the object.</summary>
	static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (var running in target.GetComponents<iTween> ().Where (t => t.kind == kind)) {
			Destroy (running);
		}
		var tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	/// <summary>
	/// No delay key is read, so a tween begins on its first frame, unlike iTween, which waits that
	/// many seconds first.
	/// </summary>
	void Start ()
	{
		isLocal = args ["islocal"] is bool && (bool)args ["islocal"];
		from = to = Read ();
		if (args ["position"] is Vector3) {
			to = (Vector3)args ["position"];
		}
		path = args ["path"] as Vector3[];
		if (path != null) {
			to = path [path.Length - 1];
		}
		to = new Vector3 (Number ("x", to.x), Number ("y", to.y), Number ("z", to.z));
		time = Number ("time", 1);
		if (args.Contains ("speed")) {
			time = (to - from).magnitude / Number ("speed", 1);
		}
		easeType = args ["easetype"] is EaseType ? (EaseType)args ["easetype"] : EaseType.linear;
		loopType = args ["looptype"] is LoopType ? (LoopType)args ["looptype"] : LoopType.none;
	}

	float Number (string key, float otherwise)
	{
		return args.Contains (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	Vector3 Read ()
	{
		if (kind == "rotate") {
			return new Vector3 (0, 0, isLocal ? transform.angle : transform.worldAngle);
		}
		if (kind == "scale") {
			return transform.localScale;
		}
		return isLocal ? transform.localPosition : transform.position;
	}

	void Write (Vector3 value)
	{
		if (kind == "rotate" && isLocal) {
			transform.angle = value.z;
		} else if (kind == "rotate") {
			transform.worldAngle = value.z;
		} else if (kind == "scale") {
			transform.localScale = value;
		} else if (isLocal) {
			transform.localPosition = value;
		} else {
			transform.position = value;
		}
	}

	void Update ()
	{
		if (paused) {
			return;
		}
		elapsed += Engine.deltaTime;
		float done = time <= 0 ? 1 : Math.Min (elapsed / time, 1);
		float eased = Ease (easeType, done);
		Write (path == null ? from + (to - from) * eased : Along (path, eased));
		if (done < 1) {
			return;
		}
		elapsed = 0;
		if (loopType == LoopType.pingPong) {
			Vector3 turn = from;
			from = to;
			to = turn;
			path = path == null ? null : path.Reverse ().ToArray ();
		} else if (loopType == LoopType.none) {
			Destroy (this);
			if (args ["oncomplete"] is string) {
				var target = args ["oncompletetarget"] as GameObject ?? gameObject;
				target.SendMessage ((string)args ["oncomplete"], args ["oncompleteparams"]);
			}
		}
	}

	/// <summary>The point at a share of the way along the path's nodes.</summary>
	static Vector3 Along (Vector3[] nodes, float share)
	{
		float length = 0;
		for (int i = 1; i < nodes.Length; i++) {
			length += (nodes [i] - nodes [i - 1]).magnitude;
		}
		// The path's nodes are joined by straight segments and shared out by length, unlike
		// iTween, which moves along a curve through them.
		float left = Math.Max (0, Math.Min (1, share)) * length;
		for (int i = 1; i < nodes.Length; i++) {
			float part = (nodes [i] - nodes [i - 1]).magnitude;
			if (left <= part && part > 0) {
				return nodes [i - 1] + (nodes [i] - nodes [i - 1]) * (left / part);
			}
			left -= part;
		}
		return nodes [nodes.Length - 1];
	}

	static float Ease (EaseType type, float t)
	{
		const float back = 1.70158f;
		switch (type) {
		case EaseType.easeOutSine:
			return (float)Math.Sin (t * Math.PI / 2);
		case EaseType.easeInBack:
			return t * t * ((back + 1) * t - back);
		case EaseType.easeOutBack:
			t -= 1;
			return t * t * ((back + 1) * t + back) + 1;
		case EaseType.easeOutBounce:
			if (t < 1 / 2.75f) {
				return 7.5625f * t * t;
			}
			if (t < 2 / 2.75f) {
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f) {
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		default:
			return t;
		}
	}
}
