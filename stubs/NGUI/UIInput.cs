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
}
