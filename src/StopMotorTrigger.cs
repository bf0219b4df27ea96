/*
 * On the first motor entry before a failure, disables itself and tells the motor controller it
 * reached the goal, unless the motor is already dead.
 */
using UnityEngine;

public class StopMotorTrigger : BaseTrigger {
	
	public override void trigger() {
		
		if(isUse==false) {
			return;
		}
		
		destroyTrigger();
		
		if(ct_game.controler.ct_motor.myMotor.isDie==false) {
			ct_game.controler.ct_motor.motorReachGoal();
		}
	}
	void OnTriggerEnter(Collider collider) {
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
