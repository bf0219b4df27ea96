/*
 * A static wrapper over float.Parse, which throws on null or malformed text.
 */
using UnityEngine;

public class ParseTools : MonoBehaviour {

	public static float parse(string s) {
		return float.Parse(s);
	}
}
