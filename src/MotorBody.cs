/*
 * The physics body of the motor frame: phyInit adds a rigidbody held to the Y-Z plane and stores
 * the motor, addConfigurationJoint springs the body to another rigidbody, and the collision
 * callbacks keep isContact current.
 */
using UnityEngine;

public class MotorBody : MonoBehaviour {
	
	public Rigidbody bodyRigidbody;
	public BoxCollider boxCollider;
	
	public bool isContact;
	
	public Motor myMotor;
	
	public void phyInit(Motor myMotor) {
		bodyRigidbody = this.gameObject.AddComponent<Rigidbody>();
		// Freezing X position and Y/Z rotation keeps the body moving in the Y-Z plane and pitching
		// only about X.
		bodyRigidbody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX;
		bodyRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		bodyRigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		this.myMotor = myMotor;
	}
	
	/// <summary>
	/// X movement and all rotation are locked, while Y and Z share a zero-distance soft limit, so
	/// any offset from the anchor is pulled back by spring 120 with damper 5 and no bounce.
	/// </summary>
	public void addConfigurationJoint(Transform tran) {
		ConfigurableJoint joint = gameObject.AddComponent<ConfigurableJoint>();
		joint.connectedBody = tran.rigidbody;
		joint.anchor = Vector3.zero;
		joint.xMotion = ConfigurableJointMotion.Locked;
		joint.yMotion = ConfigurableJointMotion.Limited;
		joint.zMotion = ConfigurableJointMotion.Limited;
		joint.angularXMotion = ConfigurableJointMotion.Locked;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;
		SoftJointLimit limit = new SoftJointLimit();
		limit.bounciness = 0;
		limit.limit = 0.0f;
		limit.damper = 5.0f;
		limit.spring = 120.0f;
		joint.linearLimit = limit;
	}
	
	void OnCollisionEnter(Collision collision) {
		
		isContact = true;
	}
	
	void OnCollisionStay(Collision collision) {
		isContact = true;
	}
	
	/// <summary>
	/// Any exit clears isContact even if other contacts remain, until the next stay event sets it
	/// again.
	/// </summary>
	void OnCollisionExit(Collision collision) {
		isContact = false;
	}
}
