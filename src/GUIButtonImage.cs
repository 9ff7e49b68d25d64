/*
 * Button that carries a data row and reads or sets its UITexture's texture.
 */
using UnityEngine;
public class GUIButtonImage : GUIButton {
	public DataRow data;
	public Texture Texture {
		get {
			return GetComponent<UITexture>().mainTexture;
		}
		set {
			GetComponent<UITexture>().mainTexture=value;
		}
	}
}
