/*
 * A tutorial trigger that starts the brake lesson once, on the first physics step the motor layer
 * stays inside after the game starts and before a failure.
 */
using UnityEngine;

public class BrakeTrigger : BaseTrigger {
	
	public Transform checkPointTransform;
	
	public GameObject displayObj;
	
	public override void trigger() {
		ct_game.controler.teachUI.brakeStart();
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
