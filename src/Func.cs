using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Shared helpers: loading, curve sampling, number parsing and which map a level plays on.
/// </summary>
public class Func {
	
	public static GameObject resourceLoad(string path) {
		return Resources.Load(path) as GameObject;
	}
	
	/// <summary>
	/// 240 samples of the curve over 0..1, so a progress p reads index (int)(p * 239).
	/// </summary>
	public static float[] parseCurve(AnimationCurve curve) {
		float[] values = new float[240];
		for(int i = 0; i < 240; i++) {
			values[i] = curve.Evaluate(i / 239f);
		}
		return values;
	}
	
	/// <summary>
	/// -1 when the text is no number.
	/// </summary>
	public static float parseStr(string s) {
		float value;
		if(float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
			return value;
		}
		return -1f;
	}
	
	/// <summary>
	/// Each big map plays its levels on three maps, five levels each; the tutorial is on map 0.
	/// </summary>
	public static int getMapIndex(int big, int small) {
		if(small >= AdjustData.SMALL_MAP_COUNT) {
			return 0;
		}
		return big * 3 + small / 5;
	}
	
	/// <summary>
	/// 1 when the next level plays on the same map, so the scene is played again; else 0.
	/// </summary>
	public static int compareMap(int small, int nextSmall) {
		if(getMapIndex(GameData.bigMapIndex, small) == getMapIndex(GameData.bigMapIndex, nextSmall)) {
			return 1;
		}
		return 0;
	}
	
	/// <summary>
	/// The rig's joints: every transform below the object.
	/// </summary>
	public static List<Transform> getJoint(GameObject obj) {
		List<Transform> joints = new List<Transform>();
		foreach(Transform t in obj.GetComponentsInChildren<Transform>(true)) {
			if(t != obj.transform) {
				joints.Add(t);
			}
		}
		return joints;
	}
}
