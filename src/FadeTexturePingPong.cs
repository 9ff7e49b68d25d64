/*
 * Starts an endless linear ping-pong fade to alpha 0 on this object. Each half-cycle lasts
 * animationRate seconds.
 */
using UnityEngine;

public class FadeTexturePingPong : MonoBehaviour {
	public float animationRate = 1.0f;
	
	void Setup(){
		sTween.fadeTo(gameObject, animationRate, 0, 0, sTween.EasingType.linear, sTween.LoopType.pingPong);
	}
	
	void Start(){
		Setup();
	}
}
