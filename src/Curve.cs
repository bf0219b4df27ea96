/*
 * Holds animation curves set in the inspector; RotateCamera reads garageCameraMoveCurve through
 * Func.parseCurve to ease its camera turn.
 */
using UnityEngine;

public class Curve : MonoBehaviour {
	public AnimationCurve stabiltyCurve1;
	public AnimationCurve stabiltyCurve2;
	public AnimationCurve stabiltyCurve3;
	public AnimationCurve flushPushCuve;
	public AnimationCurve titleCuve;
	public AnimationCurve chooseLevelCurve;
	public AnimationCurve garageCameraMoveCurve;
}
