using UnityEngine;

/// <summary>
/// Loading screen: modes 0-4 remember where to go and load the loading scene, whose MiddleUI
/// calls mode 100 to load that scene.
/// </summary>
public class LoadingUI : MonoBehaviour {
	
	public MainUI mainUi;			//菜单场景之外为空
	
	public GUITexture loadingPic;
	public GUIText loadingText;
	
	// 加载场景之后要进入的场景
	static int nextLevel = ApplicationLevel.MENU;
	
	void Start(){
		loadingPic.gameObject.active = false;
		loadingText.gameObject.active = false;
	}
	
	/// <summary>
	/// 0 garage left on the way to a race (back to level select), 1 race, 2 race again, 3 menu,
	/// 4 tutorial race, 100 from the loading scene.
	/// </summary>
	public void displayLoading(int mode){
		
		loadingPic.gameObject.active = true;
		loadingText.gameObject.active = true;
		loadingText.text = "Loading...";
		
		if(mode == 100){
			ApplicationLevel.LoadLevel(nextLevel);
			return;
		}
		
		if(mode == 0){
			// Back to the level select that led to the garage; the menu shows the plain main
			// screen while isTeach is set.
			GameData.isToLevel = true;
			GameData.isTeach = false;
		}
		
		if(mode == 0 || mode == 3){
			nextLevel = ApplicationLevel.MENU;
		}else{
			nextLevel = ApplicationLevel.RACE;
		}
		ApplicationLevel.LoadLevel(ApplicationLevel.LOADING);
	}
}
