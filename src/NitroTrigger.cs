/*
 * A tutorial trigger that starts the nitro lesson once, on the first physics step the motor stays
 * inside after the start and before a failure.
 */
using UnityEngine;

public class NitroTrigger : BaseTrigger {
	
	public Transform checkPointTransform;
	
	public override void trigger() {
		ct_game.controler.teachUI.NitroStart();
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
