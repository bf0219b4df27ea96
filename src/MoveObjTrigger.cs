/*
 * On the first motor entry, wakes a kinematic MoveObj by turning on gravity and dynamics and
 * launching it upward at its speed; an object that is already dynamic is left alone.
 */
using UnityEngine;

public class MoveObjTrigger : BaseTrigger {
	
	public MoveObj moveObj;
	
	public override void trigger() {
		if(moveObj.rigidbody.isKinematic==true) {
			moveObj.rigidbody.useGravity = true;
			moveObj.rigidbody.isKinematic = false;
			moveObj.rigidbody.velocity = new Vector3(0,moveObj.speed,0);
		}
		destroyTrigger();
	}
	
	void OnTriggerEnter(Collider collider) {
		
		if(isUse==false) {
			return;
		}
		
		if(collider.gameObject.layer== LayerMask.NameToLayer("motor")) {
			trigger();
		}
	}
}
