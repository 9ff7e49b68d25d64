// Stand-in for Unity's Input and Physics.Raycast. There is no real mouse or touch screen: the host names
// the object under the pointer (Host.Tap / Press / Drag) and queues keys; Input answers from that.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Home, Alpha1, Alpha2, Alpha3, Alpha4, Keypad1, Keypad2, Keypad3, Keypad4, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;
		static readonly List<KeyCode> queuedKeys = new List<KeyCode>(), keys = new List<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>(), queuedTouches = new List<Touch>();
		static float queuedWheel, wheel;
		static bool queuedUp, up;
		internal static GameObject pointed;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// True only in the frame a queued key arrives, just like GetKeyDown, whereas Unity's
		/// GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? wheel : 0; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void QueueKey(KeyCode key) { queuedKeys.Add(key); }
		internal static void QueueWheel(float amount) { queuedWheel += amount; }
		internal static void QueueTouch(TouchPhase phase) { queuedTouches.Add(new Touch { position = mousePosition, phase = phase }); if (phase == TouchPhase.Ended) queuedUp = true; }
		internal static void BeginFrame()
		{
			keys.Clear(); keys.AddRange(queuedKeys); queuedKeys.Clear();
			touches.Clear(); if (queuedTouches.Count > 0) { touches.Add(queuedTouches[0]); queuedTouches.RemoveAt(0); }
			wheel = queuedWheel; queuedWheel = 0;
			up = queuedUp && (touches.Count == 0 || touches[0].phase == TouchPhase.Ended); if (up) queuedUp = false;
		}
		internal static void Reset() { queuedKeys.Clear(); keys.Clear(); touches.Clear(); queuedTouches.Clear(); queuedWheel = wheel = 0; queuedUp = up = false; pointed = null; }
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Drag" };
		public static int NameToLayer(string layerName) { return names.IndexOf(layerName); }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		/// <summary>Hits the collider of the object the host put the pointer on, when its layer is in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			GameObject g = Input.pointed;
			Collider c = g != null && g.activeInHierarchy ? g.GetComponent<Collider>() : null;
			if (c == null || !c.enabled || (layerMask & (1 << g.layer)) == 0) return false;
			// The ray's direction is ignored, whereas Unity casts along it.
			float d = Vector3.Distance(ray.origin, g.transform.position);
			if (d > maxDistance) return false;
			hitInfo.collider = c; hitInfo.point = g.transform.position; hitInfo.distance = d;
			return true;
		}
	}
}
