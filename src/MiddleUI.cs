/*
 * Frees unused assets and forces garbage collection, then shows the loading screen with argument
 * 100.
 */
using UnityEngine;

public class MiddleUI :MonoBehaviour {
	public LoadingUI loadingUi;
	void Start(){
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		loadingUi.displayLoading(100);
	}
	
}
