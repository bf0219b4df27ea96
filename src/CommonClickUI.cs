/*
 * Shared UI that shows coin and star counts, with an add-coin button that opens the store and an
 * ad button that shows a rewarded video. findTransform attaches ClickButtons with signs 40 and 47
 * and routes them to this class's handlers. getStoreUI instantiates the store prefab and hides it.
 * Each handler first checks checkCanTouch, which gates input by this object's sign and the state
 * of the screen hosting it, and does nothing while isPurchase is set. A touch plays the press clip
 * and a button sound.
 */
using UnityEngine;

public class CommonClickUI:BaseUILogic {
	
	public GUIText coinText;
	public GUIText starText;
	
	public GUITexture addCoinPic;
	public GUITexture adPic;
	public GUITexture adCoin;
	public GUIText adText1;
	public GUIText adText2;
	

	
	public Texture adAvailable;
	public Texture adUnAvailable;
	

	public ClickButton addCoinButton;
	public ClickButton adButton;

	
	public Controler controler;			//主控制器
	public MainUI mainUi;				//主界面UI
	public LoadingUI loadingUi;			//加载UI
	public ChooseLevelDisplay chooseLevelDisplay;	//选关卡
	public GarageDisplayUI garageDisplayUi;			//改装
	
	public Audio myAduio;				//声音	
	
	public int sign;
	
	public bool isPurchase = false;		//是否在购买
	
	public GameObject storeObj;		//购买界面
	public StoreUI storeUi;		//购买界面
	
	public GameObject ADRewardObj;		//视频
	
	//---------------------------------------------//
	
	public void display(){
		
		// The totals come from FileData.
		display(FileData.coinCount,FileData.starCount);
	}
	
	public void display(int coinCount, int starCount){
		coinText.text = coinCount + "";
		starText.text = starCount + "";
	}
	//--------------------------------//
	public override void findTransform(){
		
		addCoinButton 	= addCoinPic.gameObject.AddComponent<ClickButton>();
		addCoinButton.sign  = 40;
		commonCubeButtonAnimationSet(addCoinButton);
		commonClickButtonDelegateSet(addCoinButton);

		// The store is created during setup so storeUi exists before the first tap on
		// addCoinButton uses it.
		getStoreUI();
		
		adButton 	= adPic.gameObject.AddComponent<ClickButton>();
		adButton.sign  = 47;
		commonCubeButtonAnimationSet(adButton);
		commonClickButtonDelegateSet(adButton);
	}
	
	public void getStoreUI(){
		// The null check makes repeated calls reuse one instance. The store gets a back reference
		// through commonClickUi so it can reach this object.
		if(storeObj == null){
			
			storeObj = Func.resourceLoad("GUI/Common/StoreUI");
		 	storeObj = Instantiate(storeObj) as GameObject;
			storeUi = storeObj.GetComponent<StoreUI>();
			storeUi.init();
			storeUi.commonClickUi = this;
			storeObj.gameObject.SetActiveRecursively(false);
		}
	}
	
	void Update () {
		
		// In scene index 1 or on a low SDK the ad widgets are hidden every frame. Otherwise the ad
		// texture shows whether Unity Ads is ready. ADRewardObj is switched off every frame.
		if(Application.loadedLevel == 1 || Platform.IsLowSDK()){
			adPic.gameObject.SetActiveRecursively(false);
			adText1.gameObject.SetActiveRecursively(false);
			adText2.gameObject.SetActiveRecursively(false);
			adCoin.gameObject.SetActiveRecursively(false);
		}else if(Platform.IsUnityAdsReady()){
			adPic.texture = adAvailable;
		}else{
			adPic.texture = adUnAvailable;			
		}
		
		ADRewardObj.gameObject.active = false;
	}
	
	//--------------------------------//
	public override bool commonTouchButton(BaseButton obj){
		
		if(!checkCanTouch()){				
			// Returning true even when blocked still lets the ClickButton enter TOUCH. The
			// following tap and leave are blocked by the same checks.
			return true;
		}
		
		if(isPurchase){			
			return true;
		}
		
		if(!obj.animation.IsPlaying(obj.pressAnimationStr)){
			obj.animation.Play(obj.pressAnimationStr);
		}
		
		// The first non-null host reference supplies the audio. If all of controler, mainUi,
		// loadingUi and garageDisplayUi are null, chooseLevelDisplay is used.
		if(controler != null){
			myAduio = controler.myAudio;
		}else if(mainUi != null){
			myAduio = mainUi.myAudio;
		}else if(loadingUi != null){
			myAduio = loadingUi.mainUi.myAudio;
		}else if(garageDisplayUi != null){
			myAduio = garageDisplayUi.mainUI.myAudio;
		}else{
			myAduio = chooseLevelDisplay.mainUI.myAudio;
		}
		myAduio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	public override void commonTapButton(BaseButton obj){

		if(!checkCanTouch()){				
			return;
		}
		if(isPurchase){			
			return;
		}
		
		if(obj == addCoinButton){
			// Setting isPurchase first makes every handler here ignore input until the flag is
			// cleared.
			isPurchase = true;

			storeUi.gameObject.active = true;
			storeUi.displayStoreUi();
			Platform.clickStoreFlurrySend("click store from up add!");
		}else if(obj == adButton){	
			if(Platform.IsUnityAdsReady()){
				Platform.ShowRewardVideoUnityAds();

			}
			
		}
		
		
		
	}
	
	public override void commonLeaveButton(BaseButton obj){
		if(!checkCanTouch()){				
			return;
		}
		if(isPurchase){			
			return;
		}
		
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj){
		
	}
	//--------------------------------------------//
	public bool checkCanTouch(){
		
		// sign picks the host screen. 41 allows input only in two result states. 43 blocks input
		// in four main UI states. 44 needs the level list in normal. 42 blocks input while isLimit
		// is set. 45, 46 and any other value always allow it. Example: sign 43 with mainUi.state
		// tips returns false.
		if(sign == 41){						//返回示面结算假想面板
			if(controler.resultClickUI.resultState ==
				ResultClickUI.STATE.accountListShow ||
				controler.resultClickUI.resultState ==
				ResultClickUI.STATE.lastUIShow){
				return true;
			}
			return false;
		}else if(sign == 43){				//在主界面中静止界面通用界面
			
			if(mainUi.state == MainUI.STATE.bounds ||
			   mainUi.state == MainUI.STATE.setting ||
				mainUi.state == MainUI.STATE.exit ||
				mainUi.state == MainUI.STATE.tips
				){
				return false;
			}
			return true;
		}else if(sign == 44){				//选关卡界面中没有旋转的时候
			
			if( chooseLevelDisplay.chooseLevelList.myState != ChooseLevelList.STATE.normal ){
				return false;
			}

			return true;
		}else if(sign == 45){				//改装家界面
			
			return true;	
		}else if(sign == 46){
			return true;	
		}
		else if(sign == 42){				//游戏场景中死亡
			if(controler.dieClickUI.isLimit){	//限制飞机爆炸前不能操作
				return false;
			}
			return true;
		}
			
		return true;
	}
	
	public void setSign(int sign){
		this.sign = sign;
	}
}
