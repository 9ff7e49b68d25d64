/*
 * Resizes and positions a GUITexture in screen pixels every frame, following the chosen scale mode
 * and vertical alignment. Running in Update keeps the texture fitted after a resolution or
 * orientation change.
 */
using UnityEngine;

public class ScaleGUITexture : MonoBehaviour
{
	public enum scaleEnum {  fitWidth, fitHeight, fitBoth, none };
	public enum alignmentEnum { top, bottom, none };

	public scaleEnum scaleType;
	public alignmentEnum alignmentType;

	void Awake () {
		ScaleImage();
	}

	void Update () {
		ScaleImage();
	}

	void ScaleImage() {
		int srcWidth = this.GetComponent<GUITexture>().texture.width;
		int srcHeight = this.GetComponent<GUITexture>().texture.height;
		int tarWidth = srcWidth;
		int tarHeight = srcHeight;
	
		if (scaleType == scaleEnum.fitWidth) {
			// fitWidth keeps the aspect ratio. A 1024x512 texture on a 960-pixel-wide screen gives
			// a ratio of 0.9375, so it becomes 960x480. fitHeight does the same for height.
			float ratio = (float)Screen.width / (float)srcWidth;
			tarWidth = Screen.width;
			tarHeight = (int)(ratio * srcHeight);
		} else if (scaleType == scaleEnum.fitHeight) {
			float ratio = (float)Screen.height / (float)srcHeight;
			tarHeight = Screen.height;
			tarWidth = (int)(ratio * srcWidth);
		} else if (scaleType == scaleEnum.fitBoth) {
			tarWidth = Screen.width;
			tarHeight = Screen.height;
		}
	
		int posX = (int)this.GetComponent<GUITexture>().pixelInset.x;
		int posY = (int)this.GetComponent<GUITexture>().pixelInset.y;
		// top puts the bottom edge Screen.height - tarHeight pixels up, bottom puts it at 0, and
		// none keeps the current pixelInset y.
		if (alignmentType == alignmentEnum.top) {
			posX = 0;
			posY = Screen.height - tarHeight;
		} else if (alignmentType == alignmentEnum.bottom) {
			posX = 0;
			posY = 0;
		}
	
		// x is always recomputed to centre the texture horizontally, replacing the x chosen by the
		// alignment above.
		posX = (Screen.width / 2) - (tarWidth / 2) ;

		// With zero scale, the GUITexture is drawn purely by its pixelInset, so the rectangle
		// below gives its exact size on screen.
		transform.localScale = Vector3.zero;
		this.GetComponent<GUITexture>().pixelInset = new Rect(posX, posY, tarWidth, tarHeight);
	}
} 
