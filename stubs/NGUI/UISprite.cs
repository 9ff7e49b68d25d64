// Stand-in for NGUI's UISprite: a widget drawing a named sprite of an atlas.
using UnityEngine;

public class UISprite : UIWidget {
	public string spriteName;
}
