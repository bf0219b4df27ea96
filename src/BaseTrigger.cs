/*
 * Base for level trigger volumes: subclasses implement trigger(), createTrigger places the volume,
 * and destroyTrigger clears isUse, which subclass handlers check so they fire once.
 */
using UnityEngine;

public abstract class BaseTrigger : MonoBehaviour {
	
	public abstract void trigger();
	
	public bool isUse = true;
	
	public CT_Game ct_game;
	
	public void createTrigger(Vector3 triggerTransformPos) {
		transform.position = triggerTransformPos;
	}
	
	public void createTrigger(Vector3 triggerTransformPos,float min,float max) {
		transform.localScale = new Vector3(transform.lossyScale.x,max-min,transform.lossyScale.z);
		// Height is max-min and the centre is their midpoint, e.g. min 2 and max 6 give scale y 4,
		// centred 4 above the given point.
		transform.position = triggerTransformPos+new Vector3(0,(max+min)/2,0); 
	}
	
	public void destroyTrigger() {
		isUse = false;
	}
}
