/*
 * Runs the main menu scene. After a delay it initialises FileData, builds the menu buttons, and
 * opens either the main menu or the garage, level-choice or limit screen, depending on GameData
 * flags. Update counts frames after start-up to run one-time platform calls and to ignore button
 * input during the first 25 counted frames. Button presses are routed by each button's sign in
 * commonTapButton. state records which screen is up, so Escape and taps act only where allowed.
 */
using UnityEngine;

public class MainUI : BaseUILogic
{
	public ChooseLevelDisplay chooseLevelDisplay;
	public GarageDisplayUI garageDisplayUi;
	public SettingClickUI settingClickUI;
	public LimitUI limitUi;
	public BoundsUI boundsUi;
	public ExitUI exitUi;
	public Controler controler;
	public Audio myAudio;


	/// <summary>
	/// state gates input: taps are ignored in exit and tips, and Escape acts only in main and
	/// bounds.
	/// </summary>
	public enum STATE
	{
		main = 0,
		setting,
		bounds,
		limit,
		exit,
		other,
		tips
	};	
	public STATE state = STATE.main;
	//main obj
	public  GameObject tipsObj ;

	//main UI
	public  GameObject up ;
	public  GameObject down ;
	public  GameObject right ;
	public  GameObject background ;
	public  GameObject sign ;
	
    public  GUITexture garageNew ;
	
	public  GUITexture quickStart ;
	public  GUITexture career ;
	public  GUITexture garage ;
	public  GUITexture moreGame ;
	public  ClickButton quickStartButton ;
	public  ClickButton careerButton;
	public  ClickButton garageButton;
	public  ClickButton moreGameButton;
	
	public  GUITexture setting;
	public  GUITexture lift ;
	public  ClickButton settingButton ;
	public  ClickButton liftButton ;
	
	public  GUITexture liftBoundsPic ;
	public  GUIText liftTime ;

	/// <summary>
	/// Becomes false when limitUi.checkLimit fails or when the remaining limit time reports -1.
	/// From then on the lift button, its picture and its time text stay hidden.
	/// </summary>
	public  bool canGetLift;

	public  GUIText quickPlayText ;
	public  GUIText careerText ;
	public  GUIText garageText ;
	public  GUIText moregameText ;
	
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	public GameObject combineObj;
	public Camera chekuCamera;
	/// <summary>
	/// Frame counter since mainInit, capped at 30. Values 2 to 4 trigger one-time start-up calls,
	/// and any value up to 25 blocks button input.
	/// </summary>
	public int count;
	public bool isCanCount;
	
	
		/// <summary>
		/// Init runs after Platform.launchWaitTime so the menu is not built while the fake loading
		/// screen is still up; isCanCount stays false until then, so Update does nothing.
		/// </summary>
		private void Awake()
		{
			FileData.init();
			Platform.platFormInit();
			Invoke ("hideFakeLoading", Platform.launchWaitTime);
		}
	
		void hideFakeLoading(){
			isCanCount = true;
			mainInit ();
		}
		
		public void mainInit(){
			FileData.init();
			// Resetting count restarts both the start-up sequence and the 25-frame input block in
			// Update.
			count = 0;
			Tips.getTipsIndex();
			
			
			canGetLift =limitUi.checkLimit();

			// The lift entries are hidden here as well as in displayMain, because the garage and
			// level paths skip displayMain.
			if(!canGetLift){
				lift.gameObject.active = false;
				liftBoundsPic.gameObject.active = false;
				liftTime.gameObject.active = false;
			}
			
			init ();
			chooseLevelDisplay.baseLevelDisplay();
			// 1.666... is 5:3, the 800x480 ratio, so this camera's view does not depend on the
			// device screen shape.
			chekuCamera.aspect =1.66666666f;
			getCommonUI();
			
			garageDisplayUi.makeMotor();
			garageDisplayUi.getCommonUI();
			
			// && binds tighter than ||, so this reads (no isTo flag set) || isTeach. isTeach
			// therefore shows the main menu even when a jump flag is set.
			if(!GameData.isToGarage&&!GameData.isToLevel && !GameData.isToLimit ||GameData.isTeach){
				
				
				displayMain ();
				
			}else if(GameData.isToGarage){
				state = STATE.other;
				
				// The common UI that getCommonUI just displayed is switched off for the garage and
				// level screens.
				commonClickObj.SetActiveRecursively(false);
				garageDisplayUi.displayGarage (1);
			}else if(GameData.isToLevel){
				state = STATE.other;

				commonClickObj.SetActiveRecursively(false);
				chooseLevelDisplay.displayLevel();
			}else if(GameData.isToLimit){
				displayMain ();
				// isToLimit is cleared only when the limit screen actually opens; otherwise the
				// plain main menu stays up and the flag stays set.
				if(canGetLift){
				
					state = STATE.limit;
					unDisplayButton();
					limitUi.displayUI ();
					GameData.isToLimit = false;
				}
			}
							
	
			GameData.isPlay = true;
			// Merges the static meshes under combineObj once all menu objects exist.
			StaticBatchingUtility.Combine(combineObj);
			playBackgroundAudio();
			
		}	
	
	void Start ()
	{
			
	}
	
	public void hideLoading(){
		Platform.hideFakeLoading();
	}
	
	public void playBackgroundAudio(){
		myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
	}
	
	/// <summary>
	/// Polled every counted frame from Update. An isOverSoon of -1 hides the lift entries and
	/// clears canGetLift, so later calls return at once. A value of 1 attaches a LimitSoonOver
	/// component to the time text.
	/// </summary>
	public void getLimitTime(){
		if(!canGetLift){
			return;
		}
		limitUi.getLeftLimitTime();
		if(limitUi.isOverSoon == -1){
			lift.gameObject.active = false;
			liftTime.gameObject.active = false;
			liftBoundsPic.gameObject.active = false;
			canGetLift = false;
		}else if(limitUi.isOverSoon == 1){
			liftTime.gameObject.AddComponent<LimitSoonOver>();
		}
		
		liftTime.text = limitUi.leftTime;
	}
	
	void Update ()
	{
	
			if(isCanCount){
				
				getLimitTime();
				
				// While a purchase is in progress, both the Escape handling and the frame counter
				// below are skipped, so count pauses.
				if(commonClickUI.isPurchase){
					return;
				}
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					
					if(state == STATE.main)
					{
						
						if(Platform.checkScreenViewIsShowing()){
							Platform.closeScreenView();
						}else{
							state = STATE.exit;
							exitUi.displayExitUi();
						}
						
					}else if(state == STATE.bounds){
						if(Platform.checkScreenViewIsShowing()){
							Platform.closeScreenView();
						}
					}
				}
				
				// The clamp at 30 keeps count from growing without bound and makes cases 2, 3 and
				// 4 run only once per mainInit.
				count ++;
				if(count >30){
					count = 30;
				}
				
				if(count == 2){
					hideLoading();
				}else if(count == 3){
					// isFirstLoading is set at frame 4, so the first-screen view and joySend run
					// only on a pass that started with it false.
					if(!GameData.isFirstLoading){
						Platform.firstScreenShowView();
					}
					FileData.setLoadingCount();
				}else if(count == 4){
					if(!GameData.isFirstLoading ){
						
						Platform.joySend();
					}
					
					if(!GameData.isFirstLoading){
						GameData.isFirstLoading = true;
					}
					
				}
				
			}	
	}
	
	
	public void checkBounds(){
	
		// getBounds returns -1 when there is nothing to show; any other value is passed to
		// boundsUi.start.
		int sign = boundsUi.getBounds();
		
		if(sign != -1){
			unDisplayButton();
			boundsUi.start(sign);
			state = STATE.bounds;
		}
		
	}
	
	public void getCommonUI(){
		
		// The prefab is loaded, placed under up and set up only once; later calls only call
		// display again.
		if(commonClickObj == null){
			
			commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
			commonClickObj = Instantiate(commonClickObj) as GameObject;
			commonClickObj.transform.position = new Vector3(0f,0.08f,0f);
			commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
			commonClickObj.transform.parent = up.transform;
			commonClickUI.init ();
			commonClickUI.setSign (43);
			commonClickUI.mainUi = this;
		}
		
		commonClickUI.display();
	}
	public override void findTransform(){

		// Signs 70–74 and 76 match the cases in commonTapButton. The four large buttons get the
		// pause-style animation set, and settings and lift get the cube-style one.
		quickStartButton = quickStart.gameObject.AddComponent<ClickButton >();
		quickStartButton.sign = 70;
		commonBigButtonSet(quickStartButton);

		careerButton = career.gameObject.AddComponent<ClickButton>();
		careerButton.sign = 71;
		commonBigButtonSet(careerButton);
		
		garageButton = garage.gameObject.AddComponent<ClickButton>();
		garageButton.sign = 72;
		commonBigButtonSet(garageButton);
		
		moreGameButton = moreGame.gameObject.AddComponent<ClickButton>();
		moreGameButton.sign = 73;
		commonBigButtonSet(moreGameButton);
		
		settingButton = setting.gameObject.AddComponent<ClickButton>();
		settingButton.sign = 74;
		commonSmallButtonSet(settingButton);
		
		liftButton = lift.gameObject.AddComponent<ClickButton>();
		liftButton.sign = 76;
		commonSmallButtonSet(liftButton);
	}

	

	public override bool commonTouchButton (BaseButton obj)
	{
		

		// Input is ignored until count passes 25; the method returns true in every path.
		if(count <= 25){
				return true;
		}
		
		if(commonClickUI.isPurchase || state == STATE.exit){
			return true;
		}
		
	
		if(!obj.gameObject.animation.IsPlaying(obj.pressAnimationStr)){
			obj.gameObject.animation.Play(obj.pressAnimationStr);
		}
		

		
		myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		
			return true;
	}

	public override void commonTapButton (BaseButton obj)
	{

		if(count <= 25){
				return;
		}
		
		
	
		// Unlike commonTouchButton, this also refuses taps in the tips state, which lasts 1.6 s
		// after displayTips.
		if(commonClickUI.isPurchase  || state == STATE.exit || state == STATE.tips){
			return;
		}
		
	
		switch(obj.sign){

			
			// Quick start uses the fixed map indices 0 and 15, opens a loading screen with
			// argument 4, and turns teach mode on.
			case 70 :
				
				GameData.bigMapIndex = 0;
				GameData.smallMapIndex = 15;
				garageDisplayUi.loadingUi.displayLoading(4);
				unDisplayMain();
				
				GameData.isTeach = true;
				GameData.isAllScreen = true;
				break;
			case 71 :
		
				
				chooseLevelDisplay.displayLevel ();
				unDisplayMain();
				break;
			case 72:
				garageDisplayUi.displayGarage (0);
				unDisplayMain ();
				// Opening the garage clears its "new" flag. displayMain hides garageNew whenever
				// that flag is 0.
				if(FileData.garageIsNew != 0){
					FileData.setGarageIsNew(0);
				}
				break;
				
			case 73:
				
				Platform.showMoreGame ();
				break;	
				
				
			case 74 :
				unDisplayButton ();
				state = STATE.setting;
				settingClickUI.displayUI (0);
				break;
				
			case 76:
				state = STATE.limit;
				unDisplayButton ();
				limitUi.displayUI();
				
				Platform.limitFlurrySend("limit click from mainClick");
				break;	
			

			
		}

	}
	
	public void displayTips(){
		state = STATE.tips;
		tipsObj.SetActiveRecursively(true);
		// The disappear animation starts right away, and unDisplayTips returns state to main 1.6 s
		// later.
		tipsUndisplay ();
	}
	public void tipsUndisplay(){
		
		tipsObj.animation.Play ("TipsDisappear");
		Invoke("unDisplayTips",1.6f);
	}
	
	public void unDisplayTips(){
		
		state = STATE.main;
		tipsObj.SetActiveRecursively(false);
	}
	
	public void displayMain(){
		
		state = STATE.main;
		
		quickStart.transform.localScale = Vector3.zero ;
		career.transform.localScale = Vector3.zero ;
		garage.transform.localScale = Vector3.zero ;
		moreGame.transform.localScale = Vector3.zero ;
		setting.transform.localScale = Vector3.zero;
		lift.transform.localScale = Vector3.zero;
		
		right.SetActiveRecursively(true);
		
		
		
		if(FileData.garageIsNew == 0){
			
			garageNew.gameObject.active = false;
			
		}
		
		down.SetActiveRecursively(true);
		up.SetActiveRecursively (true);
		
		
		background.active = false;
		
		down.animation.Play ("DownAppear");
		up.animation.Play ("UpAppear");
		right.animation.Play ("RightAppear");
		
		// checkBounds may immediately hide the buttons just shown and switch state to bounds.
		checkBounds();
		commonClickUI.display ();
		
		if(!canGetLift){
			lift.gameObject.active = false;
			liftBoundsPic.gameObject.active = false;
			liftTime.gameObject.active = false;
			
			
			moreGame.gameObject.active = false;
			moregameText.gameObject.active = false;
			moreGameButton.gameObject.active = false;
		}
		
	
	}

	/// <summary>
	/// Hides the individual buttons and texts but leaves the up, down and right containers active.
	/// state ends as other, whatever it was before the call.
	/// </summary>
	public void unDisplayButton(){

		quickStart.gameObject.active = false;
		
		career.gameObject.active = false;
		garage.gameObject.active =false;
		moreGame.gameObject.active = false;
		setting.gameObject.active = false;
		lift.gameObject.active = false;
		liftTime.gameObject.active = false;
		
		moregameText.gameObject.active = false;
		quickPlayText.gameObject.active = false;
		garageNew.gameObject.active = false;
		careerText.gameObject.active = false;
		garageText.gameObject.active = false;
		
		liftBoundsPic.gameObject.active = false;
		
		sign.gameObject.active = false;
		state = STATE.other;
	
	}
	
	public void unDisplayMain(){
		
			
		// right is not deactivated, so its disappear animation can still play; up and down are
		// switched off at once.
		right.animation.Play("RightDisappear");
		background.active = false;
		down.SetActiveRecursively(false);
		up.SetActiveRecursively(false);
		

		state = STATE.other;
	
	}

	public override void commonLeaveButton (BaseButton obj)
	{
		
		if(count <= 25){
				return;
		}
		
		if(commonClickUI.isPurchase  || state == STATE.exit){
			return;
		}
		obj.gameObject.animation.Play(obj.unPressAnimationStr);
	}

	public override void commonDragButton (BaseButton obj)
	{
		
	}
	
	public void commonSmallButtonSet (ClickButton clickButton)
	{
		commonCubeButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
	
	public void commonBigButtonSet (ClickButton clickButton)
	{
		commonPauseButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
	
}
