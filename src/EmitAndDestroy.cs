using UnityEngine;

public class EmitAndDestroy : MonoBehaviour
{	
	public float timeToEmit;
	
	public float timeUntilDestroy;
	
	private float totalTime = 0;
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate()
	{
		float time = Time.fixedDeltaTime;
	
		// Destroys the object once timeUntilDestroy seconds of fixed-step time have passed.
		totalTime += time;
		if (totalTime >= timeUntilDestroy) {
			destroy();
		} else if(totalTime >= timeToEmit) {
		}
    }
	
	void destroy()
	{
		Destroy(this.gameObject);
	}
}
