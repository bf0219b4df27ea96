/*
 * A tutorial trigger that starts the handle lesson once, on the first physics step the motor is
 * inside after the start and before any failure.
 */
using UnityEngine;

public class HandleTrigger : BaseTrigger {
	
	public Transform checkPointTransform;
	
	public override void trigger() {
		ct_game.controler.teachUI.handleStart();
		destroyTrigger();
	}
	
	void OnTriggerStay(Collider collider) {
		
		if(GameData.isStart==false) {
			return;
		}
		
		if(isUse==false) {
			return;
		}
		
		if(GameData.isFail) {
			return;
		}
		
		if(collider.gameObject.layer == LayerMask.NameToLayer("motor")) {
			trigger();
		}
	}
}
