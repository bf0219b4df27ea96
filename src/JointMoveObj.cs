using UnityEngine;

/// <summary>
/// The see-saw plate of a TriggerBucket: it turns on a hinge, and isContact tells the weight
/// whether the bike is on it.
/// </summary>
public class JointMoveObj : MonoBehaviour {
	
	public bool isContact = false;
	
	public HingeJoint joint;
	
	/// <summary>
	/// spec "name|mass|angularDrag", e.g. "a|4|1"; i is the hinge axis (0 x, 1 y, 2 z).
	/// </summary>
	public void createJoint(string spec, int i) {
		string[] strs = spec.Split(GlobalDefine.Seperator_Para_Array);
		
		Rigidbody body = gameObject.AddComponent<Rigidbody>();
		body.mass = Func.parseStr(strs[1]);
		body.angularDrag = Func.parseStr(strs[2]);
		
		// 不连刚体即固定在世界上，板绕中心转
		joint = gameObject.AddComponent<HingeJoint>();
		joint.anchor = Vector3.zero;
		joint.axis = new Vector3(i == 0 ? 1 : 0, i == 1 ? 1 : 0, i == 2 ? 1 : 0);
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.layer == LayerMask.NameToLayer("motor")) {
			isContact = true;
		}
	}
	
	void OnCollisionStay(Collision collision) {
		if(collision.gameObject.layer == LayerMask.NameToLayer("motor")) {
			isContact = true;
		}
	}
	
	void OnCollisionExit(Collision collision) {
		if(collision.gameObject.layer == LayerMask.NameToLayer("motor")) {
			isContact = false;
		}
	}
}
