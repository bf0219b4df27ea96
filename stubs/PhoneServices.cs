// Stand-in for the phone services that the game's Platform class reaches on the device: ads,
// analytics, the rating and more-games pages, screen and feature views, and billing. None of them
// is rebuilt: each request is printed as a line of the host log. No ad is ready, no screen view is
// showing and nothing is paid unless a test's own call sets the flag.
using UnityEngine;

public static class PhoneServices {
	
	public static bool adReady = false;
	public static bool screenViewShowing = false;
	public static bool paid = false;
	
	public static void send(string request) {
		Host.Log("platform: " + request);
	}
	
	/// <summary>
	/// A purchase request; the answer is unpaid unless a test set paid.
	/// </summary>
	public static bool buy(string item) {
		send("buy " + item + (paid ? " -> paid" : " -> unpaid"));
		return paid;
	}
	
	public static void reset() {
		adReady = false;
		screenViewShowing = false;
		paid = false;
	}
}
