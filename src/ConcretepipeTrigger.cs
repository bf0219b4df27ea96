/*
 * Tells the pipe when a biker-layer collider whose name contains Spine is inside the volume or has
 * left it, and ignores everything once the run has failed.
 */
using UnityEngine;

public class ConcretepipeTrigger : MonoBehaviour {
	
	public Concretepipe pipe;
	
	public string s;
	
	void OnTriggerStay(Collider collision) {
		if(!GameData.isFail) {
			if(collision.gameObject.layer
					==LayerMask.NameToLayer("biker")) {
				if(collision.gameObject.name.Contains("Spine")) {
					pipe.motorIsIn();		
				}
			}
		}
	}
	
	void OnTriggerExit(Collider collision) {
		if(!GameData.isFail) {
			if(collision.gameObject.layer
					==LayerMask.NameToLayer("biker")) {
				if(collision.gameObject.name.Contains("Spine")) {
					pipe.motorIsOut();
				}
			}
		}
	}
}
