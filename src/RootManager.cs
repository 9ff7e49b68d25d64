/*
 * Lazily creates one popup root from the "Popup/Root" prefab in Resources. Popups are then
 * parented under it with Add.
 */
using UnityEngine;

public class RootManager : MonoBehaviour {

	private static RootManager instance;
	public static RootManager Instance {
		get{
			if(instance == null){
				// Hide destroys the root, so the next access to Instance instantiates a fresh one.
				GameObject go = Instantiate(Resources.Load("Popup/Root"), Vector3.zero, Quaternion.identity) as GameObject;
				instance = go.GetComponent<RootManager>();
			}
			return instance;
		}
	}

	[SerializeField] UISprite outside;
	public System.Action OnOutSide{
		set{
			// Replaces, rather than adds to, the click handler of the outside sprite.
			outside.GetComponent<GUIButton>().onClick = value;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Depth is raised by 10 for each UIPanel already under the root, counted before reparenting.
	/// If two panels exist, the child's depth grows by 20 so it draws above them.
	/// </summary>
	public void Add(Transform child){
		UIPanel[] panelList = GetComponentsInChildren<UIPanel>();
		UIPanel childPanel = child.GetComponent<UIPanel>();
		childPanel.depth += panelList.Length * 10;

		child.parent = transform;
		child.localPosition = Vector3.zero;
		// Starting at zero scale lets iTween grow the popup to full size over 0.15 s.
		child.localScale = Vector3.zero;
		iTween.ScaleTo(child.gameObject, Vector3.one, 0.15f);
	}
	public void Hide(){
		Destroy(gameObject);
	}
}
