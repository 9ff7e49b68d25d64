// Stand-in for NGUI's UIInput: an editable text field; its value is shown by the label under it.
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

	public bool isSelected {
		get { return mSelected; }
		set { mSelected = value; }
	}

	// A click selects the field (as a tap does); the text the host types next goes into it.
	void OnClick() { mSelected = true; }

	void Update() {
		if (mSelected && GUI.typed.Count > 0) {
			value = GUI.typed[0];
			GUI.typed.RemoveAt(0);
		}
	}
}
