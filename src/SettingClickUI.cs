using UnityEngine;

/// <summary>
/// Settings screen, opened from the menu (from 0) or from the pause menu in the race (from 1);
/// back returns there. Its setting is the control mode GameData.isGravity (tilt or touch).
/// </summary>
public class SettingClickUI : BaseUILogic {
	
	public Controler controler;		//比赛中由 PauseClickUI 设置
	public MainUI mainUi;			//菜单场景
	
	public GameObject allObj;
	public GUITexture gravityPic;
	public GUIText gravityText;
	public GUITexture backPic;
	
	private ClickButton gravityButton;
	private ClickButton backButton;
	
	// 0 菜单, 1 暂停界面
	public int from;
	
	void Start(){
		// In the race PauseClickUI.loadSetting inits the loaded prefab and shows it at once.
		if(controler == null){
			init();
			allObj.SetActiveRecursively(false);
		}
	}
	
	public void displayUI(int from){
		this.from = from;
		allObj.SetActiveRecursively(true);
		displayGravity();
	}
	
	public void displayGravity(){
		if(GameData.isGravity){
			gravityText.text = "Control: Tilt";
		}else{
			gravityText.text = "Control: Touch";
		}
	}
	
	public override void findTransform(){
		gravityButton = gravityPic.gameObject.AddComponent<ClickButton>();
		gravityButton.sign = 80;
		commonPauseButtonAnimationSet(gravityButton);
		commonClickButtonDelegateSet(gravityButton);
		
		backButton = backPic.gameObject.AddComponent<ClickButton>();
		backButton.sign = 81;
		commonCubeButtonAnimationSet(backButton);
		commonClickButtonDelegateSet(backButton);
	}
	
	public override bool commonTouchButton(BaseButton obj){
		if(!obj.animation.IsPlaying(obj.pressAnimationStr)){
			obj.animation.Play(obj.pressAnimationStr);
		}
		if(from == 0){
			mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		}else{
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		}
		return true;
	}
	
	public override void commonTapButton(BaseButton obj){
		switch(obj.sign){
			case 80:
				GameData.isGravity = !GameData.isGravity;
				displayGravity();
				break;
			case 81:
				allObj.SetActiveRecursively(false);
				if(from == 0){
					mainUi.displayMain();
				}else{
					controler.pauseDisplayUI.displayUI(true);
				}
				break;
		}
	}
	
	public override void commonLeaveButton(BaseButton obj){
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj){
		
	}
}
