using UnityEngine;
using System;
using System.Collections.Generic;

public class PopupSavedDecks : MonoBehaviour {
    static PopupSavedDecks instance;
    [SerializeField] GUIButton btCancel;
    [SerializeField] GUIButton btCreate;
    [SerializeField] UIInput input;
    Action<string> callBack;

    void Start () {
        
    }

    /// <summary>
    /// Cancel destroys the popup; handlers are bound on each enable.
    /// </summary>
    void OnEnable() {
        btCancel.onClick = () => Hide();
        btCreate.onClick = () => {
            var permission = new List<string>() {"public_profile", "email", "user_friends"};
        };
    }

    /// <summary>
    /// Built only once under parent; later calls while it exists only replace callBack.
    /// </summary>
    public static void Show(Transform parent, Action<string> callBack) {
        if(instance == null) {
            
            var o = Instantiate(Resources.Load("Popup/PopupSavedDecks"), Vector3.zero, Quaternion.identity) as GameObject;
            if(o != null) {
                instance = o.GetComponent<PopupSavedDecks>();
                o.transform.parent = parent;
                o.transform.localScale = Vector3.one;
            }
        }

        instance.callBack = callBack;
    }

    void Hide() {
        Destroy (gameObject);
    }

    void Awake () {
	}
	
	private void InitCallback ()
	{
	}

	/// <summary>
	/// timeScale 0 halts time-scaled updates while the game is hidden; 1 resumes them.
	/// </summary>
	void OnHideUnity (bool isGameShown) {
		if (!isGameShown) {
			// pause the game - we will need to hide
			Time.timeScale = 0;
		} else {
			// start the game back up - we're getting focus again
			Time.timeScale = 1;
		}
	}
}
