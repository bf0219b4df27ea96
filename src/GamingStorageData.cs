using UnityEngine;

/// <summary>
/// Where the bike starts in the race: the last checkpoint reached, or the level's start.
/// </summary>
public class GamingStorageData {
	
	/// <summary>
	/// Zero is the level's start.
	/// </summary>
	public static Vector3 checkPointStartPosition = Vector3.zero;
	
	public static void reset() {
		checkPointStartPosition = Vector3.zero;
	}
}
