// Stand-in for NGUI's UIDragScrollView: dragging this object scrolls its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour {
	public UIScrollView scrollView;

	// With none set, the scroll view is the nearest one among the parents.
	void Start() {
		if (scrollView == null)
			scrollView = GetComponentInParent<UIScrollView>();
	}

	void OnDrag(Vector2 delta) {
		if (scrollView != null)
			scrollView.DragBy(delta);
	}
}
