/*
 * Two-state toggle that shows btOn or btOff to match selectedState; a click flips the state and
 * then raises OnClick.
 */
using UnityEngine;
using System;

public class SwitchControl : MonoBehaviour {
	public GameObject btOn;
	public GameObject btOff;
	public bool selectedState;

	public Action<SwitchControl, EventArgs> OnClick;
	public bool enable = true;

	void Start() {
		btOn.SetActive(selectedState);
		btOff.SetActive(!selectedState);
	}

	void Update() {
	
	}

	void OnEnable() {
		// Removing first keeps repeated enables from adding the handler twice.
		UIEventListener.Get(gameObject).onClick -= OnButtonClick;
		UIEventListener.Get(gameObject).onClick += OnButtonClick;
	}

	protected virtual void OnButtonClick(GameObject target) {
		if (!enable)
			return;
		if(!selectedState) {
			UpdateState(true);
		}else {
			UpdateState(false);
		}
		if(OnClick!= null) {
			OnClick(this, null);
		}	
	}

	/// <summary>
	/// Goes through the virtual handler, so a subclass's click behaviour applies.
	/// </summary>
	public void PerformClick() {
		OnButtonClick(gameObject);
	}

	/// <summary>
	/// Sets the state and visuals without raising OnClick.
	/// </summary>
	public void UpdateState(bool value) {
		selectedState = value;
		btOn.SetActive(value);
		btOff.SetActive(!value);
	}

	public bool Value {
		get {
			return selectedState;
		}
	}
}
