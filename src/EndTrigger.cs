/*
 * Ends the game on the first motor-layer entry; unlike the tutorial triggers, it ignores the start
 * and fail flags.
 */
using UnityEngine;

public class EndTrigger : BaseTrigger {
	
	public override void trigger() {
		ct_game.gameEnd();
		
		destroyTrigger();
	}
	
	void OnTriggerEnter(Collider collider) {
		
		if(isUse==false) {
			return;
		}
		
		if(collider.gameObject.layer==LayerMask.NameToLayer("motor")) {
			trigger();
		}
	}
}
