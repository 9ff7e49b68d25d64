using UnityEngine;

/// <summary>
/// Small tween engine: each tween is an sTween component on the object it changes, run by Update
/// with Time.deltaTime. Positions, rotations and scales are local; rotateBy counts whole turns.
/// A tween takes its start value when its delay is over and ends any older tween of its kind.
/// </summary>
public class sTween : MonoBehaviour
{
	public enum EasingType { linear, easeOutQuad }
	public enum LoopType { none, pingPong }
	/// <summary>
	/// Only tweens of the same Kind end each other, so rotate and rotateBy can run at the same
	/// time.
	/// </summary>
	enum Kind { move, rotate, rotateBy, scale, fade, audio }

	public float curTime;
	public bool inProgress;

	Kind kind;
	float time, delay;
	EasingType easing;
	LoopType loop;
	bool started;
	Vector3 from, to;
	/// <summary>
	/// keep[i] true makes axis i keep its value from the start; all three are false unless a
	/// nullable overload set them.
	/// </summary>
	bool[] keep = new bool[3];
	GameObject onCompleteTarget;
	string onComplete;

	public static void moveTo(GameObject obj, float time, float delay, Vector3 pos, EasingType easing = EasingType.linear)
	{
		Add(obj, Kind.move, time, delay, pos, easing);
	}

	public static void moveTo(GameObject obj, float time, float delay, float? x, float? y, float? z, EasingType easing = EasingType.linear)
	{
		Add(obj, Kind.move, time, delay, x, y, z, easing);
	}

	public static void rotateTo(GameObject obj, float time, float delay, Vector3 angles, EasingType easing = EasingType.linear)
	{
		Add(obj, Kind.rotate, time, delay, angles, easing);
	}

	public static void rotateTo(GameObject obj, float time, float delay, float? x, float? y, float? z, EasingType easing = EasingType.linear)
	{
		Add(obj, Kind.rotate, time, delay, x, y, z, easing);
	}

	public static void rotateBy(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing = EasingType.linear)
	{
		// Whole turns become degrees, so z 0.5 adds 180 degrees to the start angle.
		Add(obj, Kind.rotateBy, time, delay, new Vector3(x, y, z) * 360f, easing);
	}

	public static void scaleTo(GameObject obj, float time, float delay, Vector3 scale, EasingType easing = EasingType.linear)
	{
		Add(obj, Kind.scale, time, delay, scale, easing);
	}

	public static void scaleTo(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing = EasingType.linear)
	{
		Add(obj, Kind.scale, time, delay, new Vector3(x, y, z), easing);
	}

	public static void fadeTo(GameObject obj, float time, float delay, float alpha, EasingType easing = EasingType.linear, LoopType loop = LoopType.none)
	{
		// The alpha, and the volume of audio tweens, ride in x; y and z are unused.
		sTween t = Add(obj, Kind.fade, time, delay, new Vector3(alpha, 0, 0), easing);
		if (t != null)
			t.loop = loop;
	}

	/// <summary>
	/// When the fade ends, onComplete is sent upwards from target, or from obj when target is null.
	/// </summary>
	public static void fadeTo(GameObject obj, float time, float delay, float alpha, GameObject target, string onComplete)
	{
		sTween t = Add(obj, Kind.fade, time, delay, new Vector3(alpha, 0, 0), EasingType.linear);
		if (t != null)
		{
			t.onCompleteTarget = target != null ? target : obj;
			t.onComplete = onComplete;
		}
	}

	public static void audioTo(GameObject obj, float time, float delay, float volume)
	{
		Add(obj, Kind.audio, time, delay, new Vector3(volume, 0, 0), EasingType.linear);
	}

	public static void stop(GameObject obj)
	{
		if (obj == null)
			return;
		// Kill makes inProgress false at once, so IsMoving is false right away although Destroy
		// waits for the end of the frame.
		foreach (sTween t in obj.GetComponents<sTween>())
			t.Kill();
	}

	public static bool IsMoving(GameObject obj)
	{
		if (obj == null)
			return false;
		foreach (sTween t in obj.GetComponents<sTween>())
			if (t.inProgress)
				return true;
		return false;
	}

	/// <summary>
	/// Runs the object's tweens forward by seconds at once, as if that much time had passed.
	/// </summary>
	public static void Simulate(GameObject obj, float seconds)
	{
		if (obj == null)
			return;
		foreach (sTween t in obj.GetComponents<sTween>())
			if (t.inProgress)
				t.Step(seconds);
	}

	static sTween Add(GameObject obj, Kind kind, float time, float delay, float? x, float? y, float? z, EasingType easing)
	{
		sTween t = Add(obj, kind, time, delay, new Vector3(x ?? 0, y ?? 0, z ?? 0), easing);
		if (t != null)
			t.keep = new bool[] { x == null, y == null, z == null };
		return t;
	}

	static sTween Add(GameObject obj, Kind kind, float time, float delay, Vector3 to, EasingType easing)
	{
		if (obj == null)
			return null;
		// Every call adds a new component; older tweens of the same kind end only when this one
		// begins.
		sTween t = obj.AddComponent<sTween>();
		t.kind = kind;
		t.time = time;
		t.delay = delay;
		t.to = to;
		t.easing = easing;
		t.inProgress = true;
		return t;
	}

	void Update()
	{
		if (inProgress)
			Step(Time.deltaTime);
	}

	void Step(float dt)
	{
		curTime += dt;
		if (curTime < delay)
			return;
		if (!started)
			Begin();
		// Progress after the delay: curTime 1.5, delay 0.5 and time 2 give 0.5; a time of 0 jumps
		// to the end.
		float p = time > 0 ? (curTime - delay) / time : 1f;
		if (loop == LoopType.pingPong)
		{
			// pingPong never ends: p 1.3 maps to 0.7, so the tween runs to the target and back
			// again forever.
			p = p % 2f;
			p = p > 1f ? 2f - p : p;
			Apply(Ease(p));
			return;
		}
		if (p < 1f)
		{
			Apply(Ease(p));
			return;
		}
		// Sets the exact end value, because the last frame can pass p 1.
		Apply(1f);
		// Ended before the message is sent, so inside the handler IsMoving no longer counts this
		// tween.
		Kill();
		if (onComplete != null && onCompleteTarget != null)
			for (Transform t = onCompleteTarget.transform; t != null; t = t.parent)
				t.gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
	}

	void Begin()
	{
		started = true;
		// Only tweens that have started are ended; one still in its delay survives and ends this
		// one when it starts.
		foreach (sTween t in GetComponents<sTween>())
			if (t != this && t.inProgress && t.started && t.kind == kind)
				t.Kill();
		Transform tr = transform;
		switch (kind)
		{
			case Kind.move: from = tr.localPosition; break;
			case Kind.rotate:
			case Kind.rotateBy: from = tr.localEulerAngles; break;
			case Kind.scale: from = tr.localScale; break;
			case Kind.fade: from = new Vector3(Alpha(), 0, 0); break;
			case Kind.audio:
				AudioSource source = GetComponent<AudioSource>();
				// Without an AudioSource the tween starts from 0 and sets nothing.
				from = new Vector3(source != null ? source.volume : 0, 0, 0);
				break;
		}
		to = new Vector3(keep[0] ? from.x : to.x, keep[1] ? from.y : to.y, keep[2] ? from.z : to.z);
		if (kind == Kind.rotate)
			to = new Vector3(from.x + Turn(to.x - from.x), from.y + Turn(to.y - from.y), from.z + Turn(to.z - from.z));
		else if (kind == Kind.rotateBy)
			to = from + to;
	}

	// The shortest turn for an angle difference, from -180 to 180.
	static float Turn(float d)
	{
		// C# % keeps the sign, so -400 becomes -40 before it is wrapped.
		d = d % 360f;
		return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
	}

	float Ease(float p)
	{
		// easeOutQuad turns p 0.5 into 0.75: fast at the start, slow at the end.
		return easing == EasingType.easeOutQuad ? -p * (p - 2f) : p;
	}

	void Apply(float p)
	{
		Vector3 v = from + (to - from) * p;
		switch (kind)
		{
			case Kind.move: transform.localPosition = v; break;
			case Kind.rotate:
			case Kind.rotateBy: transform.localEulerAngles = v; break;
			case Kind.scale: transform.localScale = v; break;
			case Kind.fade:
				// Every renderer below the object is faded, though the start alpha comes only from
				// the first one.
				foreach (Renderer r in GetComponentsInChildren<Renderer>())
				{
					// In Unity, reading material gives the renderer its own material instance, so
					// other objects sharing the material are not faded.
					Color c = r.material.color;
					c.a = v.x;
					r.material.color = c;
				}
				break;
			case Kind.audio:
				AudioSource source = GetComponent<AudioSource>();
				if (source != null)
					source.volume = v.x;
				break;
		}
	}

	float Alpha()
	{
		Renderer r = GetComponentInChildren<Renderer>();
		// With no renderer the start alpha counts as fully opaque.
		return r != null ? r.material.color.a : 1f;
	}

	void Kill()
	{
		inProgress = false;
		curTime = 0;
		// Destroy takes effect after the current frame; inProgress being false keeps Update from
		// stepping in the meantime.
		Destroy(this);
	}
}
