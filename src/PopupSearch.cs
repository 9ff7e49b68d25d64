using UnityEngine;
using System;

public class PopupSearch : MonoBehaviour {
    static PopupSearch instance;
    [SerializeField] GUIButton btCancel;
    [SerializeField] GUIButton btSearch;
    [SerializeField] GUIButton btMyGame;
    [SerializeField] UIInput input;
    Action<string> callBack;

    void Start () {
    }

    /// <summary>
    /// Both search buttons hand a name to callBack, which Show must have set, then destroy the
    /// popup.
    /// </summary>
    void OnEnable() {
        btCancel.onClick = () => Hide();
        btSearch.onClick = () => {
            callBack(input.value);
            Hide();
        };
        // Searches by the player's own name instead of the typed text.
        btMyGame.onClick = () => {
            callBack(GameManager.Instance.player.name);
            Hide();
        };
    }

    /// <summary>
    /// Built only once under parent; later calls while it exists only replace callBack.
    /// </summary>
    public static void Show(Transform parent, Action<string> callBack) {
        if(instance == null) {
            
            var o = Instantiate(Resources.Load("Popup/PopupSearch"), Vector3.zero, Quaternion.identity) as GameObject;
            if(o != null) {
                instance = o.GetComponent<PopupSearch>();
                o.transform.parent = parent;
                o.transform.localScale = Vector3.one;
            }
        }

        instance.callBack = callBack;
    }

    void Hide() {
        Destroy (gameObject);
    }
}
