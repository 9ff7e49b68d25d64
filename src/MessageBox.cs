/*
 * Shows a single modal dialog, created on demand from the Popup/MessageBox resource under the
 * scene's UIRoot and reused while it exists. Show picks either the lone OK button or the Yes/No
 * pair, sets labels and text, and stores up to three callbacks. Any button runs its callback and
 * then destroys the dialog, so the next Show builds a fresh one.
 */
using UnityEngine;
using System.Collections;

public class MessageBox : MonoBehaviour {

	public enum MessageType {
		OK,
		OKCancel,
		YesNo,
		AcceptCacel
	}

	/// <summary>
	/// Unity's overloaded equality treats a destroyed dialog as null, which is what makes Show
	/// create a new one after Hide.
	/// </summary>
	private static MessageBox instance;

	[SerializeField]
	private GUIButton btYes;
	[SerializeField]
	private GUIButton btNo;
	[SerializeField]
	private GUIButton btOK;
	[SerializeField]
	private UILabel	lblTitle;
	[SerializeField]
	private UILabel	lblContent;
	[SerializeField]
	private UITexture background;

	private System.Action callBackOk;
	private System.Action callBackYes;
	private System.Action callBackNo;

	private Transform parent;

	void Start () {
	
	}

	/// <summary>
	/// The handlers read the callback fields only when clicked, so Show can assign them after
	/// Instantiate has already run this method.
	/// </summary>
	void OnEnable () {
		btYes.onClick = () => {
			if(callBackYes != null) {
				callBackYes();
			}
			this.Hide();
		};
		btNo.onClick = () => {
			if(callBackNo != null) {
				callBackNo();
			}
			this.Hide();
		};
		btOK.onClick = () => {
			if(callBackOk != null) {
				callBackOk();
			}
			this.Hide();
		};
	}

	public static void Show(MessageType msgType, string title, string content, System.Action callBackOk = null, System.Action callBackYes = null, System.Action callBackNo = null) {

		if(instance == null) {
			GameObject msg = Instantiate(Resources.Load("Popup/MessageBox"), Vector3.zero, Quaternion.identity) as GameObject;
			instance = msg.GetComponent<MessageBox> ();
			if(instance.parent == null) {
				instance.parent = FindObjectOfType<UIRoot>().transform;
			}
			msg.transform.parent = instance.parent;
			msg.transform.localScale = Vector3.one;
			msg.transform.localPosition = Vector3.zero;
			NGUITools.SetLayer(instance.gameObject, instance.parent.gameObject.layer);
		} 
		// On a dialog that already exists, these calls replace the earlier buttons, text and
		// callbacks.
		instance.ActiveButton(msgType);
		instance.SetButtonText(msgType);
		instance.SetContent(title, content);
		instance.callBackOk = callBackOk;
		instance.callBackYes = callBackYes;
		instance.callBackNo = callBackNo;
	}

	private void ActiveButton(MessageType type) {
		switch(type) {
		case MessageType.OK:
			btOK.SetActive(true);
			btYes.SetActive(false);
			btNo.SetActive(false);
			break;
		// All two-button types use btYes and btNo, so their confirm action arrives through
		// callBackYes, never callBackOk.
		case MessageType.OKCancel:
		case MessageType.YesNo:
		case MessageType.AcceptCacel:
			btOK.SetActive(false);
			btYes.SetActive(true);
			btNo.SetActive(true);
			break;
		}
	}

	private void SetButtonText(MessageType type) {
		UILabel lblYes = btYes.GetComponentInChildren<UILabel>();
		UILabel lblNo = btNo.GetComponentInChildren<UILabel>();
		switch(type) {
		case MessageType.YesNo :
			lblYes.text = "YES";
			lblNo.text = "NO";
			break;
		case MessageType.OKCancel:
			lblYes.text = Language.OK.ToUpper();
			lblNo.text = Language.Cancel.ToUpper();
			break;
		case MessageType.AcceptCacel:
			lblYes.text = Language.Accept.ToUpper();
			lblNo.text = Language.Cancel.ToUpper();
			break;
		}
	}

	private void SetContent(string title, string content) {
		lblTitle.text = title;
		lblContent.text = content;
		// A blank title lets the content take the title's position; title must not be null.
		if(title.Trim() == string.Empty) {
			lblContent.transform.position = lblTitle.transform.position;
		}
		// Example: content at y 50 with height 120 ends at -70; an OK button at y -60 and 40 high
		// tops out at -40, so the background grows by 30 plus the 30 margin. Growth adds to the
		// current height, so it builds up across repeated Show calls on one dialog.
		int bot_lblContent = (int)(lblContent.transform.localPosition.y - lblContent.localSize.y);
		int top_btnOk = (int)btOK.transform.localPosition.y + btOK.GetComponent<UIWidget>().height/2;

		if(bot_lblContent < top_btnOk) {
			background.height += (top_btnOk - bot_lblContent) + 30;
		}
		StartCoroutine(Reposition());
	}

	private IEnumerator Reposition() {
		yield return new WaitForEndOfFrame();
		if(lblTitle.text.Trim() == string.Empty) {
			lblContent.transform.position = lblTitle.transform.position;
		}
	}

	private void Hide() {
		Destroy(gameObject);
	}
}
