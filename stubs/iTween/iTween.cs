// Stand-in for iTween: tweens a GameObject's position, rotation or scale over time (Time.deltaTime), then calls back.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Only these two exist here, unlike iTween, which has many; any other easetype name falls back
	/// to easeOutExpo.
	/// </summary>
	public enum EaseType { linear, easeOutExpo }

	enum Kind { Move, Rotate, Scale }

	Kind mKind;
	Hashtable mArgs;
	EaseType mEase;
	bool mLocal, mStarted, mDone;
	float mTime, mDelay, mElapsed;
	Vector3 mFrom, mTo, mEnd;

	// Keys are read case-insensitively ("onComplete" is "oncomplete").
	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Move);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Scale);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		Launch(target, Hash("scale", scale, "time", time), Kind.Scale);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time) {
		Launch(target, Hash("rotation", rotation, "time", time), Kind.Rotate);
	}

	public static bool IsMoving(GameObject target) {
		foreach (iTween t in target.GetComponents<iTween>())
			if (t.mKind == Kind.Move && !t.mDone)
				return true;
		return false;
	}

	// A new tween replaces a running one of the same kind on the same object.
	static void Launch(GameObject target, Hashtable args, Kind kind) {
		foreach (iTween old in target.GetComponents<iTween>()) {
			if (old.mKind == kind && !old.mDone) {
				old.mDone = true;
				Destroy(old);
			}
		}
		iTween t = target.AddComponent<iTween>();
		t.mKind = kind;
		t.mArgs = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		t.mTime = t.mArgs["time"] != null ? Convert.ToSingle(t.mArgs["time"]) : 1f;
		t.mDelay = t.mArgs["delay"] != null ? Convert.ToSingle(t.mArgs["delay"]) : 0f;
		t.mLocal = t.mArgs["islocal"] != null && Convert.ToBoolean(t.mArgs["islocal"]);
		object ease = t.mArgs["easetype"];
		EaseType named;
		t.mEase = ease is EaseType ? (EaseType)ease : ease is string && Enum.TryParse((string)ease, true, out named) ? named : EaseType.easeOutExpo;
	}

	void Update() {
		if (mDone)
			return;
		if (mDelay > 0f) {
			mDelay -= Time.deltaTime;
			return;
		}
		if (!mStarted) {
			mStarted = true;
			Begin();
		}
		mElapsed += Time.deltaTime;
		float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
		float e = mEase == EaseType.linear || t >= 1f ? t : 1f - Mathf.Pow(2f, -10f * t);
		Apply(t >= 1f ? mEnd : mFrom + (mTo - mFrom) * e);
		Call("onupdate");
		if (t >= 1f) {
			mDone = true;
			Destroy(this);
			Call("oncomplete");
		}
	}

	void Begin() {
		Transform tr = transform;
		string key = mKind == Kind.Move ? "position" : mKind == Kind.Rotate ? "rotation" : "scale";
		if (mKind == Kind.Move)
			mFrom = mLocal ? tr.localPosition : tr.position;
		else if (mKind == Kind.Rotate)
			mFrom = mLocal ? tr.localEulerAngles : tr.eulerAngles;
		else
			mFrom = tr.localScale;
		mEnd = mFrom;
		object v = mArgs[key];
		if (v is Vector3)
			mEnd = (Vector3)v;
		else if (v is Transform) {
			Transform o = (Transform)v;
			mEnd = mKind == Kind.Move ? o.position : mKind == Kind.Rotate ? o.eulerAngles : o.localScale;
		}
		if (mArgs["x"] != null) mEnd.x = Convert.ToSingle(mArgs["x"]);
		if (mArgs["y"] != null) mEnd.y = Convert.ToSingle(mArgs["y"]);
		if (mArgs["z"] != null) mEnd.z = Convert.ToSingle(mArgs["z"]);
		mTo = mEnd;
		if (mKind == Kind.Rotate) {
			// Turn the short way round on each axis.
			mTo.x = mFrom.x + ShortAngle(mEnd.x - mFrom.x);
			mTo.y = mFrom.y + ShortAngle(mEnd.y - mFrom.y);
			mTo.z = mFrom.z + ShortAngle(mEnd.z - mFrom.z);
		}
	}

	static float ShortAngle(float d) {
		d %= 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	void Apply(Vector3 v) {
		Transform tr = transform;
		if (mKind == Kind.Scale)
			tr.localScale = v;
		else if (mKind == Kind.Move) {
			if (mLocal) tr.localPosition = v;
			else tr.position = v;
		} else if (mLocal)
			tr.localEulerAngles = v;
		else
			tr.eulerAngles = v;
	}

	// A callback is a delegate, or a method name sent to "<key>target" (else this object), with "<key>params".
	void Call(string key) {
		object cb = mArgs[key];
		object arg = mArgs[key + "params"];
		if (cb is Action)
			((Action)cb)();
		else if (cb is Action<object>)
			((Action<object>)cb)(arg);
		else if (cb is Delegate) {
			Delegate d = (Delegate)cb;
			if (d.Method.GetParameters().Length == 0) d.DynamicInvoke();
			else d.DynamicInvoke(arg);
		} else if (cb is string) {
			GameObject to = mArgs[key + "target"] as GameObject ?? gameObject;
			if (arg == null) to.SendMessage((string)cb, SendMessageOptions.DontRequireReceiver);
			else to.SendMessage((string)cb, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
