// Stand-in for NGUI's UILabel: a widget showing text (NGUI markup allowed); its height follows the wrapped text.
using UnityEngine;

public class UILabel : UIWidget {
	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 20;

	public string text {
		get { return mText; }
		set {
			mText = value ?? "";
			int lines = 0;
			int perLine = Mathf.Max(1, mWidth * 2 / mFontSize);
			foreach (string line in NGUIText.StripSymbols(mText).Split('\n'))
				lines += Mathf.Max(1, (line.Length + perLine - 1) / perLine);
			height = lines * mFontSize;
		}
	}
}
