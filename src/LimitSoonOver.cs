using UnityEngine;

/// <summary>
/// Marks the offer timer when less than an hour is left: its text blinks once a second.
/// </summary>
public class LimitSoonOver : MonoBehaviour {
	
	void Update () {
		// Alpha is |t-0.5|*2 of the fractional second, on the shared clock so that every copy
		// MainUI adds sets the same value.
		Color color = guiText.material.color;
		float time = Time.time - (int)Time.time;
		guiText.material.color = new Color(color.r,color.g,color.b,(Mathf.Abs(time - 0.5F))*2);
	}
}
