/*
 * Scales the halo to 700 in a quarter second and spins two sprites opposite ways each frame; after
 * 1.5 seconds they fade and the object is destroyed 5.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Halo2Script : MonoBehaviour {

	public GameObject obj1;
	public GameObject obj2;
	bool fadeTo=false;

	IEnumerator Start()
	{
		iTween.ScaleTo (gameObject,new Vector3(700,700,700),0.25f);
		yield return new WaitForSeconds(1.5f);
		fadeTo = true;
		Destroy (this.gameObject, 5.5f);
	}

	void Update()
	{
		obj1.transform.Rotate(Vector3.forward,1.5f);
		obj2.transform.Rotate(Vector3.forward,-1.5f);

		if (fadeTo) {
			// Alpha falls by 2 per second, so each sprite is clear about half a second into the
			// fade.
			obj1.GetComponent<SpriteRenderer> ().color -= new Color (0, 0, 0, 2 * Time.deltaTime);
			obj2.GetComponent<SpriteRenderer> ().color -= new Color (0, 0, 0, 2 * Time.deltaTime);
		}
	}
}
