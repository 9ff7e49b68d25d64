// Stand-in for NGUI's UIPanel: draw order (depth) and the clipped region of its widgets.
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public int depth;
	public delegate void OnClippingMoved(UIPanel panel);
	// Called each time the clip offset is set, as NGUI calls it (a scroll view moving, a list laid out again).
	public OnClippingMoved onClipMove;
	Vector2 mClipOffset;
	public Vector2 clipOffset {
		get { return mClipOffset; }
		set { mClipOffset = value; if (onClipMove != null) onClipMove(this); }
	}
	// Centre (x, y) and size (z, w) of the clipped region in local space; a zero size means the whole screen.
	public Vector4 baseClipRegion;

	internal Vector4 finalClipRegion {
		get {
			Vector4 r = baseClipRegion;
			if (r.z <= 0f) r.z = Screen.width;
			if (r.w <= 0f) r.w = Screen.height;
			return new Vector4(r.x + clipOffset.x, r.y + clipOffset.y, r.z, r.w);
		}
	}

	// Bottom-left, top-left, top-right, bottom-right.
	public Vector3[] worldCorners {
		get {
			Vector4 r = finalClipRegion;
			float x0 = r.x - r.z / 2f, x1 = r.x + r.z / 2f, y0 = r.y - r.w / 2f, y1 = r.y + r.w / 2f;
			return new Vector3[] {
				transform.TransformPoint(new Vector3(x0, y0, 0f)), transform.TransformPoint(new Vector3(x0, y1, 0f)),
				transform.TransformPoint(new Vector3(x1, y1, 0f)), transform.TransformPoint(new Vector3(x1, y0, 0f))
			};
		}
	}
}
