/*
 * Forwards mouse press and release on this object to a target object as named messages.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public GameObject target;
	public string downMessage = "OnClickDown";
	public string upMessage = "OnClickUp";
	
	void OnMouseDown() {
		// Sends nothing when the target is unset or destroyed, or the message name is empty;
		// DontRequireReceiver keeps a missing handler from raising an error.
		if (target && downMessage.Length > 0) {
			target.SendMessage(downMessage, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnMouseUp() {
		if (target && upMessage.Length > 0) {
			target.SendMessage(upMessage, SendMessageOptions.DontRequireReceiver);
		}	
	}
}
