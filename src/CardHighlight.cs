/*
 * Scrolls the shared material's main texture offset over time, and tints it red while the game is
 * in the sacrifice state. Every card with this component shares one static list of materials that
 * have already been scrolled this frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardHighlight : MonoBehaviour {
	
	// Scroll main texture based on time
	
	public Vector2 uvAnimationRate = new Vector2(0.0f, 1.0f);
	string textureName = "_MainTex";
	
	/// <summary>
	/// Static, so it is shared by all instances. Every Update clears it and every LateUpdate fills
	/// it, so a material used by many cards scrolls once per frame instead of once per card.
	/// </summary>
	static List<string> doneAlready = new List<string>();

	void Update ()
	{
		doneAlready.Clear();

		// Writes to sharedMaterial, so the tint changes every renderer that uses this material,
		// not just this card.
		if(GameModel.CurGameState() == GameModel.GameStateType.sacrifice){
			GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", Color.red);
		}else{
			GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", Color.white);
		}
	}
	
	void LateUpdate ()
	{
		if(doneAlready.Contains(GetComponent<Renderer>().sharedMaterial.name)){
			return;
		}
		if(GetComponent<Renderer>().enabled) {
			Vector2 uvOffset = GetComponent<Renderer>().sharedMaterial.mainTextureOffset;
			
			uvOffset += (uvAnimationRate * Time.deltaTime);
			// Only y is wrapped. With the default rate (0, 1), y reaches 100 after 100 seconds and
			// drops back near 0.
			if (uvOffset.y >= 100) {
				uvOffset.y -= 100;
			}
			
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset (textureName, uvOffset);
			doneAlready.Add(GetComponent<Renderer>().sharedMaterial.name);
		}
	}
}
