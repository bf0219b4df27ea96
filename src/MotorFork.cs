/*
 * The fork body: phyInit gives it a rigidbody held to the Y-Z plane, with the motor's fork drag
 * and a mesh collider. configurationJointAdd then ties it to another body with all rotation locked
 * and only Y translation limited.
 */
using UnityEngine;

public class MotorFork : MonoBehaviour {
	
	public Rigidbody rigidBody;
	
	public void phyInit(Motor myMotor) {
		rigidBody = this.gameObject.AddComponent<Rigidbody>();
		rigidBody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		rigidBody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		rigidBody.drag = myMotor.motorForkDrag;
		this.gameObject.AddComponent<MeshCollider>();
	}
	
	/// <summary>
	/// Only Y translation is Limited, so the fork can slide only along its local Y, within the
	/// forkInertia soft limit; every other axis is Locked.
	/// </summary>
	public void configurationJointAdd(Transform tran,Motor myMotor,bool isBack) {
		ConfigurableJoint joint = gameObject.AddComponent<ConfigurableJoint>();
		joint.connectedBody = tran.rigidbody;
		joint.anchor = Vector3.zero;
		joint.xMotion = ConfigurableJointMotion.Locked;
		joint.yMotion = ConfigurableJointMotion.Limited;
		joint.zMotion = ConfigurableJointMotion.Locked;
		joint.angularXMotion = ConfigurableJointMotion.Locked;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;
		joint.linearLimit = myMotor.forkInertia;
	}
}
