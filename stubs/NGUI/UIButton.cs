// Stand-in for NGUI's UIButton: runs its onClick list when clicked while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] bool mIsEnabled = true;

	public bool isEnabled {
		get { return mIsEnabled && enabled; }
		set { mIsEnabled = value; }
	}

	void OnClick() {
		if (isEnabled)
			EventDelegate.Execute(onClick);
	}
}
