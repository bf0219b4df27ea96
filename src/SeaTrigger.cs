/*
 * Any biker or motor collider entering the sea sets GameData.isInSea and breaks up the biker.
 */
using UnityEngine;

public class SeaTrigger : MonoBehaviour {
	
	public Controler controler;

	void OnTriggerEnter(Collider collider) {
		
		if(collider.gameObject.layer==LayerMask.NameToLayer("biker")
					|| collider.gameObject.layer==LayerMask.NameToLayer("motor")) {
			GameData.isInSea = true;
			controler.ct_biker.motorBiker.breakUp();
		}
	}
}
