using UnityEngine;



public class BlockInput : MonoBehaviour {
	private static BlockInput instance;

	void Start () {
	}

	/// <summary>
	/// Creates the blocker only once; further calls while it exists do nothing.
	/// </summary>
	public static void Show() {
		if(instance == null) {
			var o = Instantiate(Resources.Load("Popup/BlockInput"), Vector3.zero, Quaternion.identity) as GameObject;
			instance = o.GetComponent<BlockInput>();
			// Parented under the scene's UIRoot, then scale and position are reset so the blocker
			// sits at the root's origin at unit scale.
			o.transform.parent = UIRoot.FindObjectOfType<UIRoot>().transform;
			o.transform.localScale = Vector3.one;
			o.transform.localPosition = Vector3.zero;
		}
	}

	public static void Hide() {
		if(instance != null) {
			Destroy(instance.gameObject);
		}
	}


	void OnLevelWasLoaded(int level) {
		Destroy (gameObject);
	}
}
