/*
 * Scrolls a texture offset on the renderer's shared material at uvAnimationRate per second. Only
 * one renderer per material advances it each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollingUVs : MonoBehaviour
{
	public int materialIndex = 0;
		
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";

	/// <summary>
	/// Shared by all instances. Update clears it, and in LateUpdate the first renderer with a given
	/// material name does the scroll. This relies on every Update running before any LateUpdate.
	/// </summary>
	static List<string> doneAlready = new List<string>();

	void Update ()
	{
		doneAlready.Clear();
	}

	void LateUpdate ()
	{
		if(doneAlready.Contains(GetComponent<Renderer>().sharedMaterial.name)){
			return;
		}
		if(GetComponent<Renderer>().enabled) {
			Vector2 uvOffset = GetComponent<Renderer>().sharedMaterial.mainTextureOffset;
			
			// Scaling by deltaTime makes the speed independent of frame rate. With the rate (1,
			// 0), the offset moves one full texture width per second.
			uvOffset += ( uvAnimationRate * Time.deltaTime );
			if (uvOffset.y >= 100) {
				uvOffset.y -= 100;
			}
			
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset (textureName, uvOffset );
			doneAlready.Add(GetComponent<Renderer>().sharedMaterial.name);
		}
	}
}
