// Stand-in for NGUI's UISlider: a 0..1 value; a change runs onChange (not again from inside onChange).
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour {
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;
	bool mNotifying;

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
