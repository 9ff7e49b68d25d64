/*
 * Wraps an NGUI button so clicks, hovers and double clicks pass one gate before reaching handlers.
 * A click plays a sound, then calls onClick, onButtonClick and the OnButtonPress hook in that
 * order. Buttons marked as popup write one static flag when they awake, enable, disable or are
 * destroyed, and while it is set every non-popup button ignores input.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIButton : MonoBehaviour {
	public int buttonID;
	public System.Action onClick;
	public System.Action<GameObject> onButtonClick;

	[SerializeField]
	private bool isPopup;

	private bool UIButton_suspend = false;
	public bool clickState = true;

	[SerializeField]
	private bool isEnable = true;

	/// <summary>
	/// One flag shared by all instances, not a count: whichever popup enabled or disabled last
	/// decides its value.
	/// </summary>
	private static bool _isPopupAppear = false;
	public static bool isPopupAppear {
		get {return _isPopupAppear; }
	}

	public List<EventDelegate> onHover = new List<EventDelegate>();
	public List<EventDelegate> onDoubleClick = new List<EventDelegate>();

	[SerializeField]
	private SoundList.SeFile seClick = SoundList.SeFile.Click;

	private bool UIButton_clickState = true;

	private void Awake () {
		SetEnable(isEnable);
		if(isPopup) {
			_isPopupAppear = true;
		}
	}
	
	private void OnDestroy () {
		if(isPopup) {
			_isPopupAppear = false;
		}
	}

	private void OnDisable() {
		if(isPopup) {
			_isPopupAppear = false;
		}
	}

	private void OnEnable() {
		if(isPopup) {
			_isPopupAppear = true;
		}
	}
	
	
	/// <summary>
	/// Records in UIButton_suspend whether this button is currently blocked by a popup; popup
	/// buttons skip this.
	/// </summary>
	private void Update () {
		if(isPopup) {
			return;
		}
		if(isPopupAppear) {
			if(!UIButton_suspend) {
				UIButton_suspend = true;
				UIButton But = gameObject.GetComponent<UIButton>();
			}
		}else {
			if(UIButton_suspend) {
				UIButton_suspend = false;
				UIButton But = gameObject.GetComponent<UIButton>();
			}
		}
	}

	/// <summary>
	/// Input passes only if no popup is up (or this is the popup), the button is enabled and
	/// clickState is true.
	/// </summary>
	private bool enableAction () {
		if(isPopupAppear && !isPopup) {
			return false;
		}
		if(!isEnable) {
			return false;
		}
		if(!clickState) {
			return false;
		}
		return true;
	}

	private void OnHover () {
		if(!enableAction()) {
			return;
		}
		EventDelegate.Execute(onHover);
	}

	private void OnDoubleClick() {
		if(!enableAction()) {
			return;
		}
		if(onDoubleClick != null && onDoubleClick.Count > 0) {
			EventDelegate.Execute(onDoubleClick);
		}
	}
	
	private void OnClick() {
		if(!enableAction()) {
			return;
		}
		SoundList.playSe(seClick);
		if(onClick != null) {
			onClick();
		} 
		if(onButtonClick != null) {
			onButtonClick(gameObject);
		}
		OnButtonPress();
	}
	
	public virtual void OnButtonPress() {
		
	}

	public virtual void Display () {
		
	}

	public virtual void SetEnable(bool bEnable) {
		isEnable = bEnable;
		// Only the first UIButton found on this object or its children is kept in step.
		UIButton UIBut=gameObject.GetComponentInChildren<UIButton>();
		if(UIBut != null) {
			UIBut.isEnabled=bEnable;
		}
	}
	
	/// <summary>
	/// Copies this object's own UISprite colour onto every UISprite beneath it, itself included;
	/// with no UISprite here nothing changes.
	/// </summary>
	void ChangeChildrenColor() {
		UISprite[] UISpr=gameObject.GetComponentsInChildren<UISprite>();
		if(UISpr != null && UISpr.Length>0) {
			for(int i=0;i<UISpr.Length;i++) {
				if(GetComponent<UISprite>() != null) {
					UISpr[i].color=GetComponent<UISprite>().color;
				}
			}
		}
	}

	public virtual void SetActive(bool bActive) {
		if(gameObject != null) {
			gameObject.SetActive(bActive);
		}
	}

	public virtual void SetCaption(string name) {
		UILabel lbs=gameObject.GetComponentInChildren<UILabel>();
		if(lbs != null) {
			lbs.text=name;
		}
	}
	
}
