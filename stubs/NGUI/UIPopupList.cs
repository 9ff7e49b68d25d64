// Stand-in for NGUI's UIPopupList: a drop-down; a click opens one child label per item, a click on an item picks it.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour {
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mSelectedItem;
	GameObject mList;

	public string value {
		get { return mSelectedItem; }
		set {
			if (mSelectedItem == value)
				return;
			mSelectedItem = value;
			if (value != null)
				EventDelegate.Execute(onChange);
		}
	}

	void Start() {
		if (string.IsNullOrEmpty(mSelectedItem) && items.Count > 0)
			value = items[0];
	}

	void OnClick() {
		if (mList != null) {
			Close();
			return;
		}
		mList = new GameObject(name + " List");
		mList.transform.parent = transform;
		mList.transform.localPosition = Vector3.zero;
		mList.layer = gameObject.layer;
		for (int i = 0; i < items.Count; i++) {
			string item = items[i];
			GameObject go = new GameObject(item);
			go.layer = gameObject.layer;
			go.transform.parent = mList.transform;
			go.transform.localPosition = new Vector3(0f, -24f * (i + 1), 0f);
			go.AddComponent<UILabel>().text = item;
			UIEventListener.Get(go).onClick = delegate(GameObject g) {
				value = item;
				Close();
			};
		}
	}

	void OnDisable() {
		Close();
	}

	void Close() {
		if (mList != null)
			Destroy(mList);
		mList = null;
	}
}
