using UnityEngine;

/// <summary>
/// Builds the chosen bike with its physics rig and turns the keys into gas and brake.
/// The prefab "Scene/Motor/Motor" + index: its root is the body and holds a BaseMotor; its
/// children are center0..center3, biker, backDirt, frontDirt (stay on the body) and fork,
/// support, frontWheel, backWheel, collider (own physics, taken off the body).
/// </summary>
public class CT_Motor : MonoBehaviour {
	
	public Motor myMotor;
	public MotorBiker motorBiker;
	
	public bool isDeAccrate = false;	//刹车中
	
	public Curve curve;
	
	public float accTorque = 10f;		//油门扭矩，加速等级每级 +20%
	
	public void init() {
		GameObject obj = Instantiate(Func.resourceLoad("Scene/Motor/Motor" + GameData.motorIndex)) as GameObject;
		obj.transform.position = GamingStorageData.checkPointStartPosition;
		myMotor = obj.GetComponent<Motor>();
		myMotor.ct_motor = this;
		myMotor.motor = obj;
		
		MotorBody body = obj.AddComponent<MotorBody>();
		body.phyInit(myMotor);
		myMotor.motorRigidbody = body.bodyRigidbody;
		
		// 前叉上下滑动减震，后摇臂绕车身转动，车轮装在它们上面
		MotorFork fork = getPart("fork").AddComponent<MotorFork>();
		fork.phyInit(myMotor);
		fork.configurationJointAdd(obj.transform, myMotor, false);
		
		MotorSupport support = getPart("support").AddComponent<MotorSupport>();
		support.phyInit();
		support.hingeJointAdd(obj.transform, myMotor);
		
		myMotor.frontWheel = wheelInit("frontWheel", false, fork.transform);
		myMotor.frontWheelRigidbody = myMotor.frontWheel.wheelRigidbody;
		myMotor.frontWheelTransform = keepTransform(myMotor.frontWheel.transform);
		
		myMotor.backWheel = wheelInit("backWheel", true, support.transform);
		myMotor.backWheelRigidbody = myMotor.backWheel.wheelRigidbody;
		myMotor.backWheelTransform = keepTransform(myMotor.backWheel.transform);
		
		myMotor.motorAllMass = myMotor.motorRigidbody.mass + fork.rigidBody.mass + support.rigidBody.mass
				+ myMotor.frontWheelRigidbody.mass + myMotor.backWheelRigidbody.mass;
		myMotor.motorWholePhysicsInit();
		
		if(GameData.stablityLevel == 0) {
			myMotor.stabiltyCurveMessage = Func.parseCurve(curve.stabiltyCurve1);
		}
		else if(GameData.stablityLevel == 1) {
			myMotor.stabiltyCurveMessage = Func.parseCurve(curve.stabiltyCurve2);
		}
		else {
			myMotor.stabiltyCurveMessage = Func.parseCurve(curve.stabiltyCurve3);
		}
		
		myMotor.motorBackDirtParticle = obj.transform.Find("backDirt").gameObject.AddComponent<SnowParticle>();
		myMotor.motorFrontDirtParticle = obj.transform.Find("frontDirt").gameObject.AddComponent<SnowParticle>();
		
		getPart("collider").AddComponent<MotorCollider>().myMotor = myMotor;
	}
	
	/// <summary>
	/// A part with its own Rigidbody must not move with the body's transform.
	/// </summary>
	GameObject getPart(string name) {
		Transform part = myMotor.transform.Find(name);
		part.parent = null;
		return part.gameObject;
	}
	
	Wheel wheelInit(string name, bool isBack, Transform tran) {
		Wheel wheel = getPart(name).AddComponent<Wheel>();
		wheel.myMotor = myMotor;
		wheel.phyInit(isBack);
		wheel.configurationJointAdd(tran);
		return wheel;
	}
	
	/// <summary>
	/// An empty on the body at the wheel's start place, so it follows the bike.
	/// </summary>
	Transform keepTransform(Transform wheel) {
		Transform tran = new GameObject(wheel.name + "Start").transform;
		tran.position = wheel.position;
		tran.rotation = wheel.rotation;
		tran.parent = myMotor.transform;
		return tran;
	}
	
	/// <summary>
	/// Down arrow held brakes both wheels, up arrow held drives the back wheel.
	/// </summary>
	void FixedUpdate() {
		if(GameData.isOver || !myMotor.isRotate) {
			return;
		}
		
		if(Input.GetKey(KeyCode.DownArrow)) {
			if(!isDeAccrate) {
				isDeAccrate = true;
				myMotor.frontWheel.freezeRotation();
				myMotor.backWheel.freezeRotation();
			}
		}
		else if(isDeAccrate) {
			isDeAccrate = false;
			myMotor.frontWheel.lockFreezeRotation();
			myMotor.backWheel.lockFreezeRotation();
		}
		
		if(Input.GetKey(KeyCode.UpArrow)) {
			myMotor.backWheelRigidbody.AddTorque(new Vector3(accTorque * (1f + 0.2f * GameData.motorAccLevel), 0, 0));
		}
	}
	
	/// <summary>
	/// At the goal the bike brakes to a stop.
	/// </summary>
	public void motorReachGoal() {
		myMotor.frontWheel.freezeRotation();
		myMotor.backWheel.freezeRotation();
		myMotor.endRotate();
	}
}
