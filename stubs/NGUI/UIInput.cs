// Stand-in for NGUI's UIInput: an editable text field; its value is shown by the label under it. A click selects
// it and the next typed text goes into it.
using UnityEngine;

public class UIInput : MonoBehaviour {
	[SerializeField] string mValue = "";
	[SerializeField] bool mSelected;

	public string value {
		get { return mValue; }
		set {
			mValue = value ?? "";
			UILabel label = GetComponentInChildren<UILabel>();
			if (label != null)
				label.text = mValue;
		}
	}

	void OnClick() { mSelected = true; }

	void Update() {
		if (!mSelected || GUI.typed.Count == 0)
			return;
		value = GUI.typed[0];
		GUI.typed.RemoveAt(0);
		mSelected = false;
	}

	public bool isSelected {
		get { return mSelected; }
		set { mSelected = value; }
	}
}
