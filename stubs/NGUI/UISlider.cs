// Stand-in for NGUI's UISlider: a 0..1 value; a change runs onChange (not again from inside onChange). A click
// selects it; the left and right arrow keys then move it a step (numberOfSteps, else an eighth).
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour {
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;
	bool mNotifying;
	public int numberOfSteps;
	static UISlider selected;

	void OnClick() { selected = this; }

	void Update() {
		float step = numberOfSteps > 1 ? 1f / (numberOfSteps - 1) : 0.125f;
		if (selected == this && Input.GetKeyDown(KeyCode.LeftArrow)) value -= step;
		if (selected == this && Input.GetKeyDown(KeyCode.RightArrow)) value += step;
	}

	public float value {
		get { return mValue; }
		set {
			float v = Mathf.Clamp01(value);
			if (v == mValue)
				return;
			mValue = v;
			if (mNotifying)
				return;
			mNotifying = true;
			try { EventDelegate.Execute(onChange); }
			finally { mNotifying = false; }
		}
	}
}
