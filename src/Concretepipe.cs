using UnityEngine;

/// <summary>
/// Hides the pipe's near half while the rider is inside, so he stays in view.
/// </summary>
public class Concretepipe : MonoBehaviour {
	
	public GameObject front;
	
	public void motorIsIn() {
		front.active = false;
	}
	
	public void motorIsOut() {
		front.active = true;
	}
}
