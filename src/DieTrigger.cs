/*
 * Any physical collision with this object breaks up the biker, whatever its layer.
 */
using UnityEngine;

public class DieTrigger : MonoBehaviour {
	
	public CT_Biker ct_biker;
	
	void OnCollisionEnter(Collision other) {
		ct_biker.motorBiker.breakUp();
	}
	
}
