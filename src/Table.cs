/*
 * Lays out child items in a row or column, itemSize apart, following the parent scroll view's
 * movement axis.
 */
using UnityEngine;

public class Table : MonoBehaviour {
	
	[SerializeField]
	private int itemSize;
	private UIScrollView scrollView;
	
	void Start() {
		scrollView = transform.GetComponentInParent<UIScrollView>();
	}
	
	/// <summary>
	/// Start must have found the scroll view first. The new child's index is childCount - 1 after
	/// parenting; e.g. with itemSize 100 the third child lands at x 200 or y -200.
	/// </summary>
	public void Add<T>(T obj) where T : Component {
		obj.transform.parent = transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = scrollView.movement == UIScrollView.Movement.Horizontal ? new Vector3(itemSize*(transform.childCount - 1),0,0) : new Vector3(0,-itemSize * (transform.childCount - 1), 0); 
	}
	
	public void RePosition() {
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).localPosition = scrollView.movement == UIScrollView.Movement.Horizontal ? new Vector3(i * itemSize, 0, 0) : new Vector3(0,-i * itemSize, 0);
		}
		//center
		if(scrollView.movement == UIScrollView.Movement.Horizontal) {
			scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0);
		}else {
			scrollView.transform.localPosition = new Vector3(scrollView.transform.localPosition.x, 0, 0);
		}
		// With the scroll view back at zero on its axis and the clip offset cleared, the list
		// shows from its first item.
		scrollView.panel.clipOffset = Vector2.zero;
	}
}
