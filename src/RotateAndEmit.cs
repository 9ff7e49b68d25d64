/*
 * Starts three tweens on objectToRotate when the component starts. They rotate it, scale it
 * uniformly to endScale over timeToRotate, and fade it out over the same time, passing "destroy"
 * to the fade. destroy removes both the rotated object and this object, so objectToRotate is
 * cleaned up even if it lies outside this hierarchy.
 */
using UnityEngine;

public class RotateAndEmit : MonoBehaviour
{
	public GameObject objectToRotate;
	
	public float timeToRotate;
	public float secsPerRotation;
	
	public float endScale;
	
	public float emitDelay;
	public float timeToEmit;
	
	private float totalTime = 0;
	
	// Use this for initialization
	void Start () {
		// The rotation and the scale both ease out quadratically, so they slow toward the end.
		sTween.rotateBy(objectToRotate, secsPerRotation, 0, 0, 1, 0, sTween.EasingType.easeOutQuad);
		sTween.scaleTo(objectToRotate, timeToRotate, 0, endScale, endScale, endScale, sTween.EasingType.easeOutQuad);
		sTween.fadeTo(objectToRotate, timeToRotate, 0, 0, null, "destroy");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void FixedUpdate()
	{
		float time = Time.fixedDeltaTime;

        totalTime += time;
    }
	
	void destroy() 
	{
		Destroy(objectToRotate);
		Destroy(this.gameObject);
	}
}
