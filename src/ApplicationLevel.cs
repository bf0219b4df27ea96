/*
 * Named scene indices and a pass-through to Unity's level loading.
 */
using UnityEngine;

public class ApplicationLevel {
	
	public const int MENU = 0;
	public const int RACE = 1;
	public const int LOADING = 2;
	
	public static void LoadLevel(int index) {
		Application.LoadLevel(index);
	}
}
