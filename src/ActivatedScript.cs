using UnityEngine;

/// <summary>
/// Moves the two waves 18 units apart while fading them out, then removes itself after one second.
/// </summary>
public class ActivatedScript : MonoBehaviour
{
	public GameObject wave1;
	public GameObject wave2;

	// Use this for initialization
	void Start ()
	{
		sTween.moveTo(wave1, .5f, 0, -18, null, null);
		sTween.fadeTo(wave1, .5f, 0, 0);
		sTween.moveTo(wave2, .5f, 0, 18, null, null);
		sTween.fadeTo(wave2, .5f, 0, 0);
		Destroy(gameObject, 1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
