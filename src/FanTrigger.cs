/*
 * Applies fan force while the motor is inside: enter and stay set isContact and the fan's
 * isInFans, exit clears both, and FixedUpdate calls addForce each physics step while contact
 * holds.
 */
using UnityEngine;

public class FanTrigger : BaseTrigger {
	
	public Fan fan;
	
	bool isContact = false;
	
	/// <summary>
	/// Empty, because the fan acts through the contact flag rather than a one-shot call.
	/// </summary>
	public override void trigger() {
		
	}
	
	void OnTriggerEnter(Collider collider) {
		if(collider.gameObject.layer==LayerMask.NameToLayer("motor")) {
			isContact = true;
			fan.isInFans = true;
		}
	}
	
	void OnTriggerStay(Collider collider) {
		if(collider.gameObject.layer==LayerMask.NameToLayer("motor")) {
			isContact = true;
			fan.isInFans = true;
		}
	}
	
	void OnTriggerExit(Collider collider) {
		if(collider.gameObject.layer==LayerMask.NameToLayer("motor")) {
			isContact = false;
			fan.isInFans = false;
		}
	}
	
	void FixedUpdate() {
		if(isContact) {
			fan.addForce();
		}
	}
	
	
}
