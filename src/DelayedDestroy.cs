/*
 * Counts frame time and destroys its own game object once timeUntilDestroy seconds have passed.
 */
using UnityEngine;

public class DelayedDestroy : MonoBehaviour
{
	public float timeUntilDestroy;

	private float counter = 0;

	void Update ()
	{
		counter += Time.deltaTime;
		if(counter >= timeUntilDestroy)
		{	
			counter = 0;
			Destroy (gameObject);
		}
	}
}
