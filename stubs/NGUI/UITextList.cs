// Stand-in for NGUI's UITextList: a scrolling list of text lines, shown by the label on the same object.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour {
	const int maxLines = 100;
	List<string> mLines = new List<string>();

	public void Add(string text) {
		mLines.Add(text);
		if (mLines.Count > maxLines)
			mLines.RemoveAt(0);
		Show();
	}

	public void Clear() {
		mLines.Clear();
		Show();
	}

	void Show() {
		UILabel label = GetComponent<UILabel>();
		if (label != null)
			label.text = string.Join("\n", mLines.ToArray());
	}
}
