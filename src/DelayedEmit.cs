/*
 * Waits secondsToDelay and, if shouldDestroyToo is set, schedules this object's destruction. The
 * object therefore lives for roughly secondsToDelay plus secondsUntilDestroy.
 */
using UnityEngine;
using System.Collections;

public class DelayedEmit : MonoBehaviour
{	
	public float secondsToDelay;
	
	public bool shouldStopEmitting = false;
	public float secondsToEmit;
	
	public bool shouldDestroyToo = false;
	public float secondsUntilDestroy;
	
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(secondsToDelay);
		
		if (shouldDestroyToo) {
			// The destroy timer starts only after the delay above, not when the object is created.
			Destroy(gameObject, secondsUntilDestroy);
		}
		
		if (shouldStopEmitting) {
			yield return new WaitForSeconds(secondsToEmit);
		}
	}	
}
