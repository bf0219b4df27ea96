using UnityEngine;

/// <summary>
/// The bike: its parts (filled by CT_Motor when it builds the rig) and its tuning (set on the
/// bike's prefab). BaseMotor adds the physics behaviour.
/// </summary>
public abstract class Motor : MonoBehaviour {
	
	public CT_Motor ct_motor;
	
	public GameObject motor;			//车身，带 motorRigidbody
	public Transform center;			//重心
	public Rigidbody motorRigidbody;
	
	public Wheel frontWheel;
	public Wheel backWheel;
	public Rigidbody frontWheelRigidbody;
	public Rigidbody backWheelRigidbody;
	public Transform frontWheelTransform;	//车轮在车上的初始位置，卡住时复位到这里
	public Transform backWheelTransform;
	
	public SnowParticle motorBackDirtParticle;
	public SnowParticle motorFrontDirtParticle;
	
	public bool isRotate = false;
	public bool isDie = false;
	
	public float maxVelocity;
	public float[] stabiltyCurveMessage = new float[240];
	public float stabiltyCoefficient = 1f;
	public float motorAllMass;					//整车质量，所有刚体之和
	
	public float brakeSlowDownSpeedCoefficient = 3f;	//不能为 0
	public float motorForkDrag;
	public SoftJointLimit forkInertia;
	public float motorSupportAnthorX;
	public float motorSupportAnthorY;
	public float motorSupportSpring;
	
	public abstract void motorWholePhysicsInit();
	public abstract void startRotate();
	public abstract void endRotate();
	
	public void torQue(Vector3 torque) {
		motorRigidbody.AddTorque(torque);
	}
	
	public void cloneTransform(Transform target, Transform source) {
		target.position = source.position;
		target.rotation = source.rotation;
	}
}
