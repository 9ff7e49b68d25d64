using UnityEngine;

/// <summary>
/// Holds inspector-assigned skins and a frame texture; its lifecycle methods do nothing.
/// </summary>
public class Auction : MonoBehaviour 
{	
	private static Auction _instance;
	
	public GUISkin guiSkin;
	public GUISkin guiSkin960;
	public Texture2D frameTexture;
	
	private void Awake() 
	{
	}

	private void Start() {}

	private void Update() {}

}
