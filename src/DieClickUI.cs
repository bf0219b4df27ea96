using UnityEngine;

/// <summary>
/// While isLimit is set (the crash is playing) the race's top bar takes no input.
/// </summary>
public class DieClickUI : MonoBehaviour {
	
	public bool isLimit = false;
}
