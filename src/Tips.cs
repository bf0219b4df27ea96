/*
 * Holds the tutorial tip texts and picks two different indices into them at random.
 */
using UnityEngine;

/// <summary>
/// Tutorial tips; getTipsIndex picks the two shown in the tutorial's pause menu.
/// </summary>
public class Tips {
	
	public static string[] tipsArray = {
		"Lean back in the air to land on the back wheel.",
		"Brake before steep drops to keep the bike steady.",
		"Use nitro on long straights, not before jumps.",
		"Tilt the phone to lean when gravity control is on.",
		"Checkpoints save your place when you crash.",
		"Upgrade stability in the garage to land easier."
	};
	
	public static int tipOne;
	public static int tipTwo;
	
	public static void getTipsIndex() {
		System.Random random = new System.Random();
		tipOne = random.Next(tipsArray.Length);
		// The offset of 1 to n-1 always skips tipOne: with six tips and tipOne 4, tipTwo is one of
		// 5, 0, 1, 2, 3. A one-tip array would give tipTwo equal to tipOne.
		tipTwo = (tipOne + 1 + random.Next(tipsArray.Length - 1)) % tipsArray.Length;
	}
}
