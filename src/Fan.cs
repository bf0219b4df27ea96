using UnityEngine;

/// <summary>
/// Blows the bike along the fan's forward while FanTrigger reports it inside.
/// </summary>
public class Fan : MonoBehaviour {
	
	public Controler controler;
	
	public bool isInFans = false;
	
	public float force = 10f;
	
	/// <summary>
	/// Scaled by the bike's mass, so every bike gets the same push.
	/// </summary>
	public void addForce() {
		Motor myMotor = controler.ct_motor.myMotor;
		myMotor.motorRigidbody.AddForce(transform.TransformDirection(Vector3.forward) * force * myMotor.motorAllMass);
	}
}
