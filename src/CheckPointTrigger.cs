/*
 * A checkpoint volume: the first motor-layer contact after the start records the checkpoint with
 * ct_game, plays a sound, lights the traffic light, and in tutorial mode starts the point lesson.
 */
using UnityEngine;

public class CheckPointTrigger : BaseTrigger {
	
	public Transform checkPointTransform;
	
	public GameObject displayObj;
	
	public override void trigger() {
		// The fail check sits here rather than in OnTriggerStay, so a failed run returns before
		// destroyTrigger and leaves isUse true.
		if(GameData.isFail) {
			return;
		}
		
		ct_game.reachCheckPoint(checkPointTransform);
		
		displayObjAnimation();
		destroyTrigger();
		
		if(GameData.isTeach) {
			ct_game.controler.teachUI.pointStart();
		}
	}
	
	public void displayObjAnimation() {
		ct_game.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_OTHER);
		TrafficLght trafficLight = displayObj.GetComponent<TrafficLght>();
		
		trafficLight.lightUp(0,1);
		trafficLight.lightUp(1,2);
	}
	
	
	void OnTriggerStay(Collider collider) {
		
		if(GameData.isStart==false) {
			return;
		}
		
		if(isUse==false) {
			return;
		}
		
		if(collider.gameObject.layer == LayerMask.NameToLayer("motor")) {
			trigger();
		}
	}
}
