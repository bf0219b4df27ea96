using UnityEngine;

/// <summary>
/// Layout scale against the 800x480 design and shared separators.
/// </summary>
public class GlobalDefine {
	
	public static Vector2 screenScale = new Vector2(1f, 1f);
	
	public static char[] Seperator_Para_Array = {'|'};
	
	public static void init() {
		screenScale = new Vector2(Screen.width / 800f, Screen.height / 480f);
	}
}
