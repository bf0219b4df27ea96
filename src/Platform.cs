using UnityEngine;

/// <summary>
/// The game's bridge to the phone: ads, analytics, rating, more games, screen views and billing.
/// Every call is handed to the phone services (PhoneServices).
/// </summary>
public class Platform {
	
	/// <summary>
	/// Seconds the phone's fake loading screen stays up before the menu is built.
	/// </summary>
	public static float launchWaitTime = 1f;
	
	public static void platFormInit() {
		PhoneServices.send("init");
	}
	
	public static void hideFakeLoading() {
		PhoneServices.send("hideFakeLoading");
	}
	
	public static void firstScreenShowView() {
		PhoneServices.send("firstScreenShowView");
	}
	
	public static void joySend() {
		PhoneServices.send("joySend");
	}
	
	public static bool IsLowSDK() {
		return false;
	}
	
	public static bool IsUnityAdsReady() {
		return PhoneServices.adReady;
	}
	
	public static void ShowRewardVideoUnityAds() {
		PhoneServices.send("showRewardVideo");
	}
	
	public static bool checkScreenViewIsShowing() {
		return PhoneServices.screenViewShowing;
	}
	
	public static void closeScreenView() {
		PhoneServices.screenViewShowing = false;
		PhoneServices.send("closeScreenView");
	}
	
	/// <summary>
	/// Asks for the small view in the exit dialog; true when the phone shows one.
	/// </summary>
	public static bool gameOverScreenShowSmallView() {
		PhoneServices.send("gameOverScreenShowSmallView");
		return PhoneServices.screenViewShowing;
	}
	
	public static void showFeatureView(int index) {
		PhoneServices.send("showFeatureView " + index);
	}
	
	public static void hideFeatureView() {
		PhoneServices.send("hideFeatureView");
	}
	
	public static void showMoreGame() {
		PhoneServices.send("showMoreGame");
	}
	
	public static void rate() {
		PhoneServices.send("rate");
	}
	
	public static bool buy(string item) {
		return PhoneServices.buy(item);
	}
	
	public static void clickStoreFlurrySend(string s) {
		PhoneServices.send("flurry clickStore: " + s);
	}
	
	public static void limitFlurrySend(string s) {
		PhoneServices.send("flurry limit: " + s);
	}
	
	public static void useGravityFlurrySend(string s) {
		PhoneServices.send("flurry useGravity: " + s);
	}
	
	public static void rateUsFlurrySend(string s) {
		PhoneServices.send("flurry rateUs: " + s);
	}
}
