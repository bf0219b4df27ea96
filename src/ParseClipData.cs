/*
 * Records joint poses from animation clips: Start plays the first of five clips, and Update plays
 * the next one whenever playback stops. The public parse methods, called for example from
 * animation events, only raise flags. A later Update clears each raised flag and captures the
 * skeleton through sumJoint into normalData or the matching poseData slot. This way the capture
 * runs in Update rather than inside the caller.
 */
using UnityEngine;
using System.Collections.Generic;
public class ParseClipData : MonoBehaviour {
	
	private bool isStandDataFlag = false;
	private bool isNormalDataFlag = false;
	
	private bool isAirBackDataFlag = false;
	private bool isAirForerakeFlag = false;
	
	private bool isGroundBackDataFlag = false;
	private bool isGroundForerakeFlag = false;
	
	private int index = 0;
	private string[] clipNames = new string[5];
	
	void Start() {
		
		clipNames[0] = "stand";
		clipNames[1] = "air_back";
		clipNames[2] = "air_forerake";
		clipNames[3] = "ground_back";
		clipNames[4] = "ground_forerake";
		animation.Play(clipNames[0]);
	}
	void Update() {
		
		// index pre-increments, so clips 1 to 4 play in turn after stand, and nothing more plays
		// after ground_forerake because index is never reset.
		if(animation.isPlaying==false && index<clipNames.Length-1) {
			animation.Play(clipNames[++index]);
		}
		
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
	
	// 各姿势的关节数据，顺序同 clipNames
	public string normalData;
	public string[] poseData = new string[5];
	
	public void parseStandDataOver_ReadData() { keepPose(0); }
	public void parseAirBackDataOver_ReadData() { keepPose(1); }
	public void parseAirForerakeOver_ReadData() { keepPose(2); }
	public void parseGroundBackOver_ReadData() { keepPose(3); }
	public void parseGroundForerakeOver_ReadData() { keepPose(4); }
	public void parseDataStart_ReadData() { normalData = sumJoint(); }
	
	/// <summary>
	/// Overwrites any earlier capture in that slot and logs the clip name with its data.
	/// </summary>
	private void keepPose(int i) {
		poseData[i] = sumJoint();
		Debug.Log(clipNames[i] + " " + poseData[i]);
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
	/// Builds one record per joint, in Func.getJoint order: the name, a colon, then ten
	/// comma-separated numbers (position xyz, rotation quaternion xyzw, scale xyz), ending with a
	/// pipe. With no joints the result is empty. A joint Hip at the origin with identity rotation
	/// and unit scale gives Hip:0,0,0,0,0,0,1,1,1,1|.
	/// </summary>
	public string sumJoint() {
		string s = string.Empty;
		
		List<Transform> joints = Func.getJoint(this.gameObject);
		
		for(int i = 0 ; i < joints.Count ; i++) {
			
			s += joints[i].name + ":" + joints[i].localPosition.x + "," + joints[i].localPosition.y + "," + joints[i].localPosition.z + ","
					 + joints[i].localRotation.x + "," + joints[i].localRotation.y + "," + joints[i].localRotation.z + ","
					 + joints[i].localRotation.w + "," + joints[i].localScale.x + "," + joints[i].localScale.y + ","
					 + joints[i].localScale.z + "|";
		}
		return s;
	}
}
