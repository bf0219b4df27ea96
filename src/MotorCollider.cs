/*
 * A contact sensor that copies the motor rigidbody's pose each physics step and tracks the highest
 * point reached since it last left contact. On landing after a drop of more than 2 units, it plays
 * a drop sound scaled by the height fallen.
 */
using UnityEngine;

public class MotorCollider : MonoBehaviour {
	
	public bool isContact;
	
	public Motor myMotor;
	
	public float high;
	
	void FixedUpdate() {
		if(GameData.isFail) {
			return;
		}
		transform.position = myMotor.motorRigidbody.transform.position;
		transform.rotation = myMotor.motorRigidbody.transform.rotation;
		
		if(high<myMotor.motorRigidbody.transform.position.y) {
			high = myMotor.motorRigidbody.transform.position.y;
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(GameData.isFail) {
			return;
		}
		if(other.name.Contains("Trigger")) {
			return;
		}
		// The drop is divided by 5: a peak of 12 landing at 2 is a drop of 10, which is over 2, so
		// motorDropGround gets 2.
		if(high-myMotor.motorRigidbody.transform.position.y>2) {
			myMotor.ct_motor.motorBiker.controler.myAudio.motorDropGround((high-myMotor.motorRigidbody.transform.position.y)/5f);
		}
		isContact = true;
	}
	
	void OnTriggerStay(Collider other) {
		if(other.name.Contains("Trigger")) {
			return;
		}
		isContact = true;
	}
	
	void OnTriggerExit(Collider other) {
		if(GameData.isFail) {
			return;
		}
		if(other.name.Contains("Trigger")) {
			return;
		}
		isContact = false;
		// Leaving contact resets the peak to the current height, so the next drop is measured from
		// here.
		high = myMotor.motorRigidbody.transform.position.y;
	}
}
