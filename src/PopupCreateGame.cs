using UnityEngine;
using System;

public class PopupCreateGame : MonoBehaviour {
    static PopupCreateGame instance;
    [SerializeField] GUIButton btCancel;
    [SerializeField] GUIButton btCreate;
    [SerializeField] UIInput input;
    Action<string> callBack;

    void Start () {
    }

    /// <summary>
    /// Handlers bound on enable; Create passes the input text to callBack, which Show must have
    /// set, then destroys the popup.
    /// </summary>
    void OnEnable() {
        btCancel.onClick = () => Hide();
        btCreate.onClick = () => {
            callBack(input.value);
            Hide();
        };
    }

    /// <summary>
    /// Instantiates only once under parent; a later call while it exists just replaces callBack.
    /// </summary>
    public static void Show(Transform parent, Action<string> callBack) {
        if(instance == null) {
            
            var o = Instantiate(Resources.Load("Popup/PopupCreateGame"), Vector3.zero, Quaternion.identity) as GameObject;
            if(o != null) {
                instance = o.GetComponent<PopupCreateGame>();
                o.transform.parent = parent;
                o.transform.localScale = Vector3.one;
            }
        }

        instance.callBack = callBack;
    }

    /// <summary>
    /// After Destroy the static reference compares equal to null, so the next Show creates a new
    /// popup.
    /// </summary>
    void Hide() {
        Destroy (gameObject);
    }
}
