using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Plays the five clips one after another. Animation events only raise flags, and the matching
/// _ReadData handlers run on the next Update.
/// </summary>
public class ParseClipData : MonoBehaviour {
	
	private bool isStandDataFlag = false;
	private bool isNormalDataFlag = false;
	
	private bool isAirBackDataFlag = false;
	private bool isAirForerakeFlag = false;
	
	private bool isGroundBackDataFlag = false;
	private bool isGroundForerakeFlag = false;
	
	private int index = 0;
	private string[] arrayStr = new string[5];
	
	void Start() {
		
		arrayStr[0] = "stand";
		arrayStr[1] = "air_back";
		arrayStr[2] = "air_forerake";
		arrayStr[3] = "ground_back";
		arrayStr[4] = "ground_forerake";
		animation.Play(arrayStr[0]);
	}
	void Update() {
		
		// Moves to the next clip once the current one stops. index stops at 4, so the last clip is
		// never replayed.
		if(animation.isPlaying==false && index<arrayStr.Length-1) {
			animation.Play(arrayStr[++index]);
		}
		
		// Each flag is cleared before its handler runs, so one event is handled once.
		if(isStandDataFlag) {
			isStandDataFlag = false;
			parseStandDataOver_ReadData();
		}
		if(isNormalDataFlag) {
			isNormalDataFlag = false;
			parseDataStart_ReadData();
		}
		if(isAirBackDataFlag) {
			isAirBackDataFlag = false;
			parseAirBackDataOver_ReadData();
		}
		if(isAirForerakeFlag) {
			isAirForerakeFlag = false;
			parseAirForerakeOver_ReadData();
		}
		if(isGroundBackDataFlag) {
			isGroundBackDataFlag = false;
			parseGroundBackOver_ReadData();
		}
		if(isGroundForerakeFlag) {
			isGroundForerakeFlag = false;
			parseGroundForerakeOver_ReadData();
		}
	}
	
	// 各姿势的关节数据，顺序同 arrayStr
	public string normalData;
	public string[] poseData = new string[5];
	
	public void parseStandDataOver_ReadData() { keepPose(0); }
	public void parseAirBackDataOver_ReadData() { keepPose(1); }
	public void parseAirForerakeOver_ReadData() { keepPose(2); }
	public void parseGroundBackOver_ReadData() { keepPose(3); }
	public void parseGroundForerakeOver_ReadData() { keepPose(4); }
	public void parseDataStart_ReadData() { normalData = sumJoint(); }
	
	private void keepPose(int i) {
		poseData[i] = sumJoint();
		Debug.Log(arrayStr[i] + " " + poseData[i]);
	}
	
	public void parseStandDataOver() {
		isStandDataFlag = true;
	}
	
	public void parseAirBackDataOver() {
		isAirBackDataFlag = true;
	}	
	public void parseAirForerakeOver() {
		isAirForerakeFlag = true;
	}	
	public void parseGroundBackDataOver() {
		isGroundBackDataFlag = true;
	}	
	public void parseGroundForerakeOver() {
		isGroundForerakeFlag = true;
	}
	
	public void parseDataStart() {
		isNormalDataFlag = true;
	}
	
	/// <summary>
	/// Builds "name:px,py,pz,qx,qy,qz,qw,sx,sy,sz|" per joint, with local values and a trailing
	/// "|". With no joints it returns an empty string.
	/// </summary>
	public string sumJoint() {
		string s = string.Empty;
		
		List<Transform> joints = new List<Transform>();
		
		joints = Func.getJoint(this.gameObject);
		
		string name = string.Empty;
		
		for(int s0 = 0 ; s0 < joints.Count ; s0++) {
			
			name = joints[s0].name + ":" + joints[s0].localPosition.x + "," + joints[s0].localPosition.y + "," + joints[s0].localPosition.z + ","
					 + joints[s0].localRotation.x + "," + joints[s0].localRotation.y + "," + joints[s0].localRotation.z + ","
					 + joints[s0].localRotation.w + "," + joints[s0].localScale.x + "," + joints[s0].localScale.y + ","
					 + joints[s0].localScale.z;
			s+=name+"|"; 
		}
		return s;
	}
}
