/*
 * Destroys _object after timeToDestroy seconds; Update starts another waiting coroutine every
 * frame.
 */
using UnityEngine;
using System.Collections;
public class DestroyObject : MonoBehaviour {
	
	public GameObject _object;
	public float timeToDestroy;
	// Update is called once per frame
	void Update () 
	{
		StartCoroutine (Do_Destroy());
	}
	IEnumerator Do_Destroy()
	{
		yield return new WaitForSeconds(timeToDestroy);
		Destroy(_object);
	}
}
