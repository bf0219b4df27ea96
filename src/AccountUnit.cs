/*
 * Bundles a GUITexture sign with two GUIText fields, text and destribe.
 */
using UnityEngine;

public class AccountUnit : MonoBehaviour {

	public GUITexture sign;
	public GUIText text,destribe;
}
