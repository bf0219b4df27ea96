using UnityEngine;

/// <summary>
/// Reflection of a level list part; it follows its object sideways as the list pages.
/// </summary>
public class CameraReflect : MonoBehaviour {
	
	public void follow(Transform target){
		transform.position = new Vector3(target.position.x, transform.position.y, transform.position.z);
	}
}
