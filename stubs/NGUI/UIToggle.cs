// Stand-in for NGUI's UIToggle: a checkbox; a click flips it, a change runs onChange, and its first frame reports the starting value.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour {
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] bool mValue;
	bool mStarted;

	public bool value {
		get { return mValue; }
		set {
			if (mStarted && mValue == value)
				return;
			mValue = value;
			if (mStarted)
				EventDelegate.Execute(onChange);
		}
	}

	void Update() {
		if (!mStarted) {
			mStarted = true;
			EventDelegate.Execute(onChange);
		}
	}

	void OnClick() {
		value = !mValue;
	}
}
