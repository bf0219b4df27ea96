/*
 * A support part hinged to the motor: phyInit saves the starting X angle and, unless a rigidbody
 * is already present, adds a plane-held rigidbody and a mesh collider. hingeJointAdd then hinges
 * the part to another body with a spring and a range of -10 to 10 degrees.
 */
using UnityEngine;

public class MotorSupport : MonoBehaviour {
	public Rigidbody rigidBody;
	
	public HingeJoint joint;
	
	public float initAngularX;
	
	public void phyInit() {
		// The angle is saved before the early return, so it is recorded even when physics was
		// already set up.
		initAngularX = this.transform.localEulerAngles.x;
		
		if(this.gameObject.GetComponent<Rigidbody>()!=null) {
			return;
		}
		
		rigidBody = this.gameObject.AddComponent<Rigidbody>();
		rigidBody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX;
		rigidBody.interpolation = RigidbodyInterpolation.Interpolate;
		rigidBody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		this.gameObject.AddComponent<MeshCollider>();
	}
//	新增关节 
	public void hingeJointAdd(Transform tran,Motor myMotor) {
		joint = gameObject.AddComponent<HingeJoint>();
		joint.connectedBody = tran.rigidbody;
		// The anchor's Y and Z come from motorSupportAnthorX and motorSupportAnthorY in that
		// order; X stays 0.
		joint.anchor = new Vector3(0,myMotor.motorSupportAnthorX,myMotor.motorSupportAnthorY);
		joint.useSpring = true;
		JointSpring spring = new JointSpring();
		spring.spring = myMotor.motorSupportSpring;
		joint.spring = spring;
		joint.useLimits = true;
		JointLimits limit = new JointLimits();
		limit.min = -10f;
		limit.max = 10f;
		limit.minBounce = 0;
		limit.maxBounce = 0;
		joint.limits = limit;
	}
}
