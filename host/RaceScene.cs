using UnityEngine;
public static class RaceScene {
	public static void build() {}
	public static void prefabs() {}
}
