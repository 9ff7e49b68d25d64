/*
 * Waits secondsToDelay, then instantiates the prefab named prefabNameToCreate from Resources. It
 * is placed at this object's position plus positionOffset, with the given Euler rotation, and is
 * optionally destroyed after secondsUntilDestroy.
 */
using UnityEngine;
using System.Collections;

public class DelayedCreate : MonoBehaviour
{
	public string prefabNameToCreate;
	public float secondsToDelay;
	
	public bool shouldDestroyToo = false;
	public float secondsUntilDestroy;
	
	public Vector3 rotation;
	public Vector3 positionOffset;
	
	// Use this for initialization
	IEnumerator Start () {
		// Start is a coroutine, so Unity resumes it after the wait. Spawn position is read at that
		// moment, not when the component starts.
		yield return new WaitForSeconds(secondsToDelay);
		
		Quaternion rot = Quaternion.Euler(rotation);
		Vector3 pos = gameObject.transform.position + positionOffset;
		
		GameObject obj = (GameObject)Instantiate(Resources.Load(prefabNameToCreate), pos, rot);
		
		if (shouldDestroyToo) {
			Destroy(obj, secondsUntilDestroy);
		}
	}
}
