using UnityEngine;

/// <summary>
/// Coin store opened from a top bar (CommonClickUI): one buy button per pack of AdjustData.storeCoin
/// and a close button.
/// </summary>
public class StoreUI : BaseUILogic {
	
	public CommonClickUI commonClickUi;		//打开商店的通用界面
	
	public GUITexture[] packPic = new GUITexture[AdjustData.storeCoin.Length];
	public GUIText[] packText = new GUIText[AdjustData.storeCoin.Length];
	public GUITexture closePic;
	
	private ClickButton[] packButton = new ClickButton[AdjustData.storeCoin.Length];
	private ClickButton closeButton;
	
	public void displayStoreUi(){
		// The top bar only turns the root on; the store was stored wholly inactive.
		gameObject.SetActiveRecursively(true);
		for(int i = 0; i < AdjustData.storeCoin.Length; i++){
			packText[i].text = AdjustData.storeCoin[i] + " coins";
		}
	}
	
	public void unDisplayStoreUi(){
		gameObject.SetActiveRecursively(false);
		commonClickUi.isPurchase = false;
	}
	
	// Pack signs are 0..storeCoin.Length-1, close is 10.
	public override void findTransform(){
		for(int i = 0; i < AdjustData.storeCoin.Length; i++){
			packButton[i] = packPic[i].gameObject.AddComponent<ClickButton>();
			packButton[i].sign = i;
			commonPauseButtonAnimationSet(packButton[i]);
			commonClickButtonDelegateSet(packButton[i]);
		}
		
		closeButton = closePic.gameObject.AddComponent<ClickButton>();
		closeButton.sign = 10;
		commonCubeButtonAnimationSet(closeButton);
		commonClickButtonDelegateSet(closeButton);
	}
	
	public override bool commonTouchButton(BaseButton obj){
		if(!obj.animation.IsPlaying(obj.pressAnimationStr)){
			obj.animation.Play(obj.pressAnimationStr);
		}
		// The top bar took its screen's Audio when its store button was pressed.
		commonClickUi.myAduio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	public override void commonTapButton(BaseButton obj){
		if(obj.sign == 10){
			unDisplayStoreUi();
		}else if(Platform.buy("coin" + obj.sign)){
			// Only a paid purchase adds coins.
			FileData.setCoinCount(FileData.coinCount + AdjustData.storeCoin[obj.sign]);
			commonClickUi.display();
		}
	}
	
	public override void commonLeaveButton(BaseButton obj){
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj){
		
	}
}
