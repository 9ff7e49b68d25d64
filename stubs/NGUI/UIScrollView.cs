// Stand-in for NGUI's UIScrollView: moves its content under the panel's clipped region.
using UnityEngine;

public class UIScrollView : MonoBehaviour {
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	public Movement movement = Movement.Horizontal;
	Vector2 mPending;

	public UIPanel panel {
		get { return GetComponent<UIPanel>(); }
	}

	// The content moves by relative while the clipped region stays where it is on screen.
	public void MoveRelative(Vector3 relative) {
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
			p.clipOffset -= new Vector2(relative.x, relative.y);
	}

	// 0 shows the left/top end of the content, 1 the right/bottom end.
	public void SetDragAmount(float x, float y, bool updateScrollbars) {
		UIPanel p = panel;
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		if (p == null || widgets.Length == 0)
			return;
		float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
		foreach (UIWidget w in widgets) {
			Vector3 c = transform.InverseTransformPoint(w.transform.position);
			x0 = Mathf.Min(x0, c.x - w.width / 2f);
			y0 = Mathf.Min(y0, c.y - w.height / 2f);
			x1 = Mathf.Max(x1, c.x + w.width / 2f);
			y1 = Mathf.Max(y1, c.y + w.height / 2f);
		}
		Vector4 clip = p.finalClipRegion;
		float hx = clip.z / 2f, hy = clip.w / 2f;
		float cx = x0 + hx + (x1 - x0 - clip.z) * x;
		float cy = y1 - hy - (y1 - y0 - clip.w) * y;
		Vector3 move = new Vector3(clip.x - cx, clip.y - cy, 0f);
		if (movement == Movement.Horizontal) move.y = 0f;
		if (movement == Movement.Vertical) move.x = 0f;
		MoveRelative(move);
	}

	// Applies what has been dragged since the last call, along the allowed axes.
	public void Drag() {
		Vector3 move = new Vector3(mPending.x, mPending.y, 0f);
		mPending = Vector2.zero;
		if (movement == Movement.Horizontal) move.y = 0f;
		if (movement == Movement.Vertical) move.x = 0f;
		if (move.x != 0f || move.y != 0f)
			MoveRelative(move);
	}

	// The content follows the finger: a screen delta becomes the world distance at the view's depth.
	internal void DragBy(Vector2 delta) {
		Camera cam = Camera.main;
		if (cam != null) {
			float depth = cam.WorldToScreenPoint(transform.position).z;
			Vector3 d = cam.ScreenToWorldPoint(new Vector3(delta.x, delta.y, depth)) - cam.ScreenToWorldPoint(new Vector3(0, 0, depth));
			Vector3 s = transform.lossyScale;
			delta = new Vector2(s.x == 0 ? d.x : d.x / s.x, s.y == 0 ? d.y : d.y / s.y);
		}
		mPending += delta;
		Drag();
	}
}
