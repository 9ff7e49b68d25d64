// Stand-in for NGUI's UIWidget: a sized, coloured element of the NGUI interface.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected Color mColor = Color.white;

	public int width {
		get { return mWidth; }
		set { mWidth = Mathf.Max(2, value); }
	}

	public int height {
		get { return mHeight; }
		set { mHeight = Mathf.Max(2, value); }
	}

	public Color color {
		get { return mColor; }
		set { mColor = value; }
	}

	public Vector2 localSize {
		get { return new Vector2(mWidth, mHeight); }
	}
}
