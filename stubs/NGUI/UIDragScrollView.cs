// Stand-in for NGUI's UIDragScrollView: dragging this object scrolls its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour {
	public UIScrollView scrollView;

	void OnDrag(Vector2 delta) {
		if (scrollView != null)
			scrollView.DragBy(delta);
	}
}
