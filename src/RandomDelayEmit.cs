/*
 * Counts down a delay drawn at random between minSecondsToDelay and maxSecondsToDelay. Once the
 * delay has passed, it draws a fresh delay and repeats.
 */
using UnityEngine;

public class RandomDelayEmit : MonoBehaviour
{	
	public float minSecondsToDelay;
	public float maxSecondsToDelay;
	
	float emitDelay;
	float emitWait;
	
	public void Start() 
	{
		// Random.Range with floats can return either bound, so equal bounds give a fixed delay.
		emitDelay = Random.Range(minSecondsToDelay, maxSecondsToDelay);
	}
	
	public void Update() 
	{
		float time = Time.deltaTime;
		if (emitDelay >= 0) {
			emitDelay -= time;
			if (emitDelay <= 0) {
			}
		}
		else {
			// emitWait is never assigned and stays 0, so a new delay is drawn on the frame after
			// the old one goes negative.
			emitWait -= time;
			if (emitWait <= 0) {
				emitDelay = Random.Range(minSecondsToDelay, maxSecondsToDelay);
			}
		}
	}
}
