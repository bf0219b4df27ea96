using UnityEngine;

/// <summary>
/// Held still until MoveObjTrigger releases it with gravity and an upward speed.
/// </summary>
public class MoveObj : MonoBehaviour {
	
	public float speed;
	
	void Awake() {
		Rigidbody body = gameObject.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
	}
}
