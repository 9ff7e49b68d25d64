// Stand-in for FingerGestures: finger events, recognised from the finger downs, moves and ups the engine reports.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FingerGestures {
	public enum SwipeDirection { Right, Left, Up, Down }

	public static event Action<int, Vector2> OnFingerTap;
	public static event Action<int, Vector2, SwipeDirection, float> OnFingerSwipe;
	public static event Action<int, Vector2> OnFingerLongPress;
	public static event Action<int, Vector2, Vector2> OnFingerDragBegin;
	public static event Action<int, Vector2, Vector2> OnFingerDragMove;
	public static event Action<int, Vector2> OnFingerDragEnd;

	const float dragThreshold = 5f;
	const float longPressTime = 1f;
	const float swipeMaxTime = 0.5f;
	const float swipeMinDistance = 50f;

	class Finger {
		public Vector2 start, pos;
		public float startTime;
		public bool dragging, longPressed;
	}

	static Dictionary<int, Finger> fingers = new Dictionary<int, Finger>();

	// Engine side: the pointer (finger 0) or a touch went down, moved (call each frame it is held) or went up.
	public static void FingerDown(int finger, Vector2 pos) {
		fingers[finger] = new Finger { start = pos, pos = pos, startTime = Time.time };
	}

	public static void FingerMove(int finger, Vector2 pos) {
		Finger f;
		if (!fingers.TryGetValue(finger, out f))
			return;
		Vector2 delta = pos - f.pos;
		f.pos = pos;
		if (!f.dragging && (pos - f.start).magnitude > dragThreshold) {
			f.dragging = true;
			RaiseFingerDragBegin(finger, pos, f.start);
			delta = pos - f.start;
		}
		if (f.dragging) {
			if (delta.x != 0f || delta.y != 0f)
				RaiseFingerDragMove(finger, pos, delta);
		} else if (!f.longPressed && Time.time - f.startTime >= longPressTime) {
			f.longPressed = true;
			RaiseFingerLongPress(finger, pos);
		}
	}

	public static void FingerUp(int finger, Vector2 pos) {
		Finger f;
		if (!fingers.TryGetValue(finger, out f))
			return;
		FingerMove(finger, pos);
		fingers.Remove(finger);
		float held = Time.time - f.startTime;
		if (f.dragging) {
			RaiseFingerDragEnd(finger, pos);
			Vector2 d = pos - f.start;
			if (held <= swipeMaxTime && d.magnitude >= swipeMinDistance) {
				SwipeDirection dir = Mathf.Abs(d.x) >= Mathf.Abs(d.y) ? (d.x > 0f ? SwipeDirection.Right : SwipeDirection.Left) : (d.y > 0f ? SwipeDirection.Up : SwipeDirection.Down);
				RaiseFingerSwipe(finger, f.start, dir, d.magnitude / Mathf.Max(held, 1f / 60f));
			}
		} else if (!f.longPressed) {
			if (held >= longPressTime)
				RaiseFingerLongPress(finger, pos);
			else
				RaiseFingerTap(finger, pos);
		}
	}

	// Forgets fingers and handlers (for a fresh scene).
	public static void Reset() {
		fingers.Clear();
		OnFingerTap = null;
		OnFingerSwipe = null;
		OnFingerLongPress = null;
		OnFingerDragBegin = null;
		OnFingerDragMove = null;
		OnFingerDragEnd = null;
	}

	public static void RaiseFingerTap(int finger, Vector2 pos) {
		if (OnFingerTap != null) OnFingerTap(finger, pos);
	}

	public static void RaiseFingerSwipe(int finger, Vector2 startPos, SwipeDirection direction, float velocity) {
		if (OnFingerSwipe != null) OnFingerSwipe(finger, startPos, direction, velocity);
	}

	public static void RaiseFingerLongPress(int finger, Vector2 pos) {
		if (OnFingerLongPress != null) OnFingerLongPress(finger, pos);
	}

	public static void RaiseFingerDragBegin(int finger, Vector2 pos, Vector2 startPos) {
		if (OnFingerDragBegin != null) OnFingerDragBegin(finger, pos, startPos);
	}

	public static void RaiseFingerDragMove(int finger, Vector2 pos, Vector2 delta) {
		if (OnFingerDragMove != null) OnFingerDragMove(finger, pos, delta);
	}

	public static void RaiseFingerDragEnd(int finger, Vector2 pos) {
		if (OnFingerDragEnd != null) OnFingerDragEnd(finger, pos);
	}
}
