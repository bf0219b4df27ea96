/*
 * Deactivates this object and all of its children when setFalse is called.
 */
using UnityEngine;

public class EventAnimation : MonoBehaviour {
	
	public void setFalse(){
		
		gameObject.SetActiveRecursively(false);
	}
}
