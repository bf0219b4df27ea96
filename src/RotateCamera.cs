/*
 * Slowly spins the garage camera. On request it turns the camera to lookAtMotorGoal's rotation
 * along an eased curve, and it resumes the spin half a second after startRotate.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {
	bool isStartRotate = true;
	bool isStartLookAtMotor = false;
	public Curve myCurve;
	float[] lookAtMotorCurve= new float[240];
	float lookAtMotorStartTime = 0f;
	float lookAtTime = 0.3f;
	public Transform lookAtMotorGoal;
	Quaternion oldQue;
	
	void Start(){
		lookAtMotorCurve = Func.parseCurve (myCurve.garageCameraMoveCurve);
	}
	
	public void startLookAtMotor(){
		CancelInvoke();
		
		isStartRotate = false;

		isStartLookAtMotor = true;
		lookAtMotorStartTime = Time.time;
		oldQue = transform.rotation;

		// The duration scales with the distance from yaw 194. For example, yaw 14 gives
		// 180/180*1.5 = 1.5 s, and yaw 104 gives 0.75 s.
		lookAtTime = Mathf.Abs(transform.eulerAngles.y-194f)/180f*1.5f;
	}
	
	public void startRotate(){
		Invoke("rotateNow",0.5f);
	}
	
	public void rotateNow(){
		isStartRotate = true;
		isStartLookAtMotor = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isStartRotate){
			transform.Rotate(Vector3.up,6f* Time.deltaTime);
		}
		
		if(isStartLookAtMotor){
			
			// Once time is up, the start time is shifted so the fraction below is exactly 1. That
			// samples the last curve entry, index 239, and the turn ends.
			if(Time.time - lookAtMotorStartTime >= lookAtTime){
				lookAtMotorStartTime = Time.time - lookAtTime;
				isStartLookAtMotor = false;
			}
			
			transform.rotation = Quaternion.Lerp(oldQue, lookAtMotorGoal.rotation, 
				lookAtMotorCurve[(int)(((Time.time -  lookAtMotorStartTime ) /lookAtTime)*239f)] );
		}
		
	}
}
