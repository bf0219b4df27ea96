/*
 * Wheel physics for the bike: phyInit adds a rigidbody held to the Y-Z plane and a slightly shrunk
 * sphere collider with a front or back physic material. configurationJointAdd pins the wheel to
 * the frame so it only spins about X. The collision callbacks track contact, the ground flag, the
 * contact normal and point, and set the back material's friction, while the freeze and allow
 * methods change braking drag and rotation locks. Each FixedUpdate during play, checkIsTruck
 * compares the position with the previous step and puts the wheel back on the motor's reference
 * transform when it stays put despite high speed.
 */
using UnityEngine;

public class Wheel : MonoBehaviour {
	
	public Motor myMotor;
	
	public Rigidbody wheelRigidbody;
	public SphereCollider sphereCollider;
	
	public PhysicMaterial frontWheelNormalPhyMaterial;
	public PhysicMaterial backWheelNormalPhyMaterial;
	
	public PhysicMaterial wheelIcePhyMaterial;
	public PhysicMaterial wheelMarshPhyMaterial;
	
	public bool oldIsContact = false;
	public bool isContact = false;
	
	public Vector3 normal;
	public Vector3 point;
	
	public bool isOnGround;
	
	public float wheelS = 0;
	
	public bool isAcc = false;
	public float accStartTime;
	
	public RaycastHit hit;
	
	
	public int collisionCount;
	
	public bool isBack;
	
	public string dropMaterial;
	
	public int isTruckCount; //记录卡円重置计数
	
	public int isTruckAddCount;//记录卡车计数
	
	public Vector3 oldPosition; //卡車重置坐标
	
	public float high;
	
	public void phyInit(bool isBack) {
		frontWheelNormalPhyMaterial = Resources.Load("Scene/Physics/MotorFrontWheel") as PhysicMaterial;
		backWheelNormalPhyMaterial = Resources.Load("Scene/Physics/MotorNormal") as PhysicMaterial;
		wheelIcePhyMaterial = Resources.Load("Scene/Physics/MotorIce") as PhysicMaterial;
		wheelMarshPhyMaterial = Resources.Load("Scene/Physics/MotorMarsh") as PhysicMaterial;
		
		wheelRigidbody = this.gameObject.AddComponent<Rigidbody>();
		wheelRigidbody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX;
		wheelRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		wheelRigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		
		sphereCollider = this.gameObject.AddComponent<SphereCollider>();
		
		// Shrinks the collider's default radius by 5%, e.g. 0.5 becomes 0.475.
		sphereCollider.radius *= 0.95f;
		
		this.isBack = isBack;
		if(isBack) {
			sphereCollider.sharedMaterial = backWheelNormalPhyMaterial;
			
			// The back wheel's first oldPosition is the checkpoint start plus 0.35 in Y and minus
			// 0.75 in Z; the front uses plus 0.35 and plus 0.75. This gives checkIsTruck a
			// baseline for its first comparison.
			oldPosition = GamingStorageData.checkPointStartPosition
											- new Vector3(0,-0.35f,0.75f);
		}
		else {
			sphereCollider.sharedMaterial = frontWheelNormalPhyMaterial;
			
			oldPosition = GamingStorageData.checkPointStartPosition
											+ new Vector3(0,0.35f,0.75f);
		}
	}
	
	public void freezeRotation() {
		// A larger brakeSlowDownSpeedCoefficient gives less drag: 2 gives 5+15=20 and 10 gives 8,
		// while 0 gives infinite drag.
		wheelRigidbody.angularDrag = 5f+30f/myMotor.brakeSlowDownSpeedCoefficient;
	}
	
	public void lockFreezeRotation() {
		// 0.05 is the Unity default angular drag, which undoes freezeRotation.
		wheelRigidbody.angularDrag = 0.05f;
	}
	
	public void unAllowRotation() {
		// Locks every rotation axis so the wheel cannot spin; allowRotation restores the
		// constraints set in phyInit.
		wheelRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX;
	}
	
	public void allowRotation() {
		wheelRigidbody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX;
	}
	
	/// <summary>
	/// All translation is locked and only X rotation is free, so the wheel stays on its anchor and
	/// spins about its axle. Position projection snaps it back once it drifts more than 0.04 units.
	/// </summary>
	public void configurationJointAdd(Transform tran) {
		ConfigurableJoint joint = gameObject.AddComponent<ConfigurableJoint>();
		joint.connectedBody = tran.rigidbody;
		joint.anchor = Vector3.zero;
		joint.xMotion = ConfigurableJointMotion.Locked;
		joint.yMotion = ConfigurableJointMotion.Locked;
		joint.zMotion = ConfigurableJointMotion.Locked;
		joint.angularXMotion = ConfigurableJointMotion.Free;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;
		
		joint.projectionMode = JointProjectionMode.PositionOnly;
		
		joint.projectionDistance = 0.04f;
		
		joint.projectionAngle = 10f;
	}
	
	void OnCollisionEnter(Collision collision) {
		// In all three collision callbacks, objects whose name contains Trigger are ignored.
		if(collision.gameObject.name.Contains("Trigger")) {
			return;
		}
		
		collisionCount++;
		
		dropMaterial = collision.gameObject.name;
		
		// This runs for both wheels and edits the loaded back material itself, so every collider
		// using that material is affected: names containing min give static friction 7, and all
		// others give 10.
		if(dropMaterial.Contains("min")) {
			backWheelNormalPhyMaterial.staticFriction = 7;
		}
		else {
			backWheelNormalPhyMaterial.staticFriction = 10;
		}
		
		// isOnGround is true only when the hit object or its direct parent is named dimian.
		if(collision.gameObject.name.Equals("dimian")
			|| (collision.gameObject.transform.parent!=null
					&& collision.gameObject.transform.parent.gameObject.name.Equals("dimian"))) {
			isOnGround = true;
		}
		else {
			isOnGround = false;
		}
		
		// oldIsContact is false while touching and set true on exit, so it marks a wheel that has
		// just left contact.
		oldIsContact = false;
		isContact = true;
		// On entry, normal and point come from the first contact only, and only while
		// ct_motor.isDeAccrate is set.
		if(myMotor.ct_motor.isDeAccrate) {
			if(collision.contacts.Length>0) {
				normal = collision.contacts[0].normal;
				point = collision.contacts[0].point;
			}
		}
		
		// In tutorial mode, while the state is TitlToNitroTips, the first back-wheel landing with
		// the motor past z 114 starts the nitro tips; isFirstDropGround makes this happen once.
		if(GameData.isTeach) {
			if(myMotor.ct_motor.motorBiker.controler.teachUI.myState==TeachUI.STATE.TitlToNitroTips
						&& myMotor.ct_motor.motorBiker.controler.teachUI.isFirstDropGround==false) {
				if(myMotor.motorRigidbody.position.z>114 && gameObject.name.Contains("back")) {
					
					myMotor.ct_motor.motorBiker.controler.teachUI.isFirstDropGround = true;
					myMotor.ct_motor.motorBiker.controler.teachUI.NitroTipsStart();
				}
			}
		}
	}
	
	void OnCollisionStay(Collision collision) {
		if(collision.gameObject.name.Contains("Trigger")) {
			return;
		}
		
		isContact = true;
		
		// Stay refreshes normal and point every step whatever isDeAccrate is, unlike Enter.
		if(collision.contacts.Length>0) {
			normal = collision.contacts[0].normal;
			point = collision.contacts[0].point;
		}
		
		if(myMotor.ct_motor.isDeAccrate) {
			if(collision.contacts.Length>0) {
				normal = collision.contacts[0].normal;
			}
		}
	}
	
	void OnCollisionExit(Collision collision) {
		if(collision.gameObject.name.Contains("Trigger")) {
			return;
		}
		
		// Any exit resets the count and clears contact and dropMaterial, even if another collider
		// still touches; the next stay event sets isContact again.
		collisionCount = 0;
		oldIsContact = true;
		isContact = false;
		dropMaterial = null;
	}
	
	public void inNormal() {
			sphereCollider.sharedMaterial = backWheelNormalPhyMaterial;
	}
	
	void FixedUpdate() {
		// The check runs only while the game is neither over nor failed.
		if(!GameData.isOver && !GameData.isFail) {
			checkIsTruck();
		}
	}
	
	
	public void checkIsTruck() {
		// Only fast steps count, over 8 in Y or Z. In such a step, a move of under 0.03 in both Y
		// and Z since the last step means the wheel did not follow its velocity.
		if(Mathf.Abs(rigidbody.velocity.y)>8 || Mathf.Abs(rigidbody.velocity.z)>8) {
			if(Mathf.Abs(rigidbody.position.y - oldPosition.y)<0.03f) {
				if(Mathf.Abs(rigidbody.position.z - oldPosition.z)<0.03f) {
					
					// More than 3 such steps in a row, so from the fourth on, put the wheel back
					// on the motor's stored wheel transform and zero its velocity. The streak
					// count is kept, so each further still step resets again.
					isTruckCount++;
					if(isTruckCount>3) {
						if(gameObject.name.Contains("back")) {
							myMotor.cloneTransform(myMotor.backWheel.transform,
									myMotor.backWheelTransform);
							
							myMotor.backWheelRigidbody.velocity = Vector3.zero;
						}
						else {
							myMotor.cloneTransform(myMotor.frontWheel.transform,
									myMotor.frontWheelTransform);
							
							myMotor.frontWheelRigidbody.velocity = Vector3.zero;
						}
						
					}
					oldPosition = rigidbody.position;
					return;
				}
			}
			
			// A fast step that does move ends a streak: the count clears, isTruckAddCount rises,
			// and a clear is scheduled 4 seconds later. A third streak ending within 4 seconds of
			// the first also resets the wheel.
			if(isTruckCount!=0) {
				isTruckCount = 0;
				isTruckAddCount++;
				Invoke("invokeClearTruckAddCount",4.0f);
				
				if(isTruckAddCount>2) {
					if(gameObject.name.Contains("back")) {
						myMotor.cloneTransform(myMotor.backWheel.transform,
								myMotor.backWheelTransform);
						
						myMotor.backWheelRigidbody.velocity = Vector3.zero;
					}
					else {
						myMotor.cloneTransform(myMotor.frontWheel.transform,
								myMotor.frontWheelTransform);
						
						myMotor.frontWheelRigidbody.velocity = Vector3.zero;
					}
				}
			}
		}
		
		// Slow steps, and fast steps that moved, just record the position for the next comparison.
		oldPosition = rigidbody.position;
	}
	
	/// <summary>
	/// Called by the Invoke in checkIsTruck; it zeroes the streak counter even if newer streaks
	/// have been counted since.
	/// </summary>
	public void invokeClearTruckAddCount() {
		isTruckAddCount = 0;
	}
}
