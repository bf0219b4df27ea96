using UnityEngine;
public static class MenuScene {
	public static void build() {}
	public static void prefabs() {}
}
