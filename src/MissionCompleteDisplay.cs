using UnityEngine;

public class MissionCompleteDisplay : MonoBehaviour {

	float startTime;
	Color color;
	// Use this for initialization
	void Start () {
		startTime = Time.time;
		// The base colour is cached so that only alpha changes.
		color = guiText.material.color;
	}
	
	// Update is called once per frame
	void Update () {
		// Takes the fractional part of elapsed seconds. Alpha is |t-0.5|*2, so it pulses 1→0→1
		// each second; for example, t=0.25 gives 0.5.
		float time = Time.time - startTime - (int)(Time.time - startTime);
		guiText.material.color = new Color(color.r,color.g,color.b,(Mathf.Abs(time - 0.5F))*2);
	}
}
