/*
 * Radio-style switch: clicking an unselected option selects it, deselects every other active
 * OptionControl and raises OnClick; clicking a selected one does nothing, and the enable flag
 * isn't checked.
 */
using UnityEngine;

public class OptionControl : SwitchControl {
	 protected override void OnButtonClick(GameObject target) {
		if(!Value) {
			//disable another button as other
			foreach(OptionControl index in FindObjectsOfType<OptionControl>()) {
				if(index.Equals(this)) {
					UpdateState(true);
				}else {
					index.UpdateState(false);
				} 
			}
			if(OnClick!= null) {
				OnClick(this, null);
			}	
		}
	}
}
