/*
 * Adds up fixed-timestep time from when the component starts, and destroys its own game object
 * once the total reaches timeUntilDestroy.
 */
using UnityEngine;

public class AnimateAndEmit : MonoBehaviour
{
	public GameObject objectToAnimate;
		
	public float timeToAnimate;
	
	public float emitDelay;
	public float timeToEmit;
	
	public float timeUntilDestroy;
	
	private float totalTime = 0;
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate() {
		float time = Time.fixedDeltaTime;

        // Adding Time.fixedDeltaTime ties the lifetime to physics steps. With a 0.02 s step and a
        // timeUntilDestroy of 1, the destroy happens on about the fiftieth FixedUpdate.
        totalTime += time; 
		if (totalTime >= timeUntilDestroy) {
			destroy();
		} else if( (totalTime >= (emitDelay + timeToEmit)) &&  totalTime >= emitDelay) {
		}
    }
	
	void destroy() {
		Destroy(this.gameObject);
	}
}
