/*
 * Runs the pause overlay's buttons. findTransform attaches a PauseButtonAnimation and a
 * ClickButton to each button picture and tags each with a sign from 10 to 15. Touches play the
 * press animation and a click sound, leaves play the release animation, and taps switch on sign to
 * resume, restart, return to the level menu, open settings or answer the skip prompt through the
 * shared controler. displayUI and unDisplayUI toggle the same objects, with the tip texts
 * replacing the three mission rows in teach mode. The isToSetting flag lets a move to or from the
 * settings screen skip the gray fade and side slides.
 */
using UnityEngine;

public class PauseClickUI : BaseUILogic {

	public const string LEFT_APPEAR = "LeftAppear";
	public const string RIGHT_APPEAR = "RightAppear";
	public const string LEFT_DIS_APPEAR = "LeftDisappear";
	public const string RIGHT_DIS_APPEAR = "RightDisappear";

	public Controler controler;

	public GameObject allObj;
	public GUIText tipSign, pauseSign, resumeSign, restartSign, menuSign, settingSign;
	public GUITexture gray, whiteDown, whiteUp;
	public GUITexture restartButtonPic, resumeButtonPic, menuButtonPic, settingButtonPic;
	public GUITexture skipNoButtonPic,skipYesButtonPic;
	public ClickButton settingButton, restartButton, resumeButton, menuButton, skipNoButton,skipYesButton;
	/// <summary>
	/// Three mission rows: displayMissionUI and unDisplayUI index 0 to 2, so each slot, like those
	/// of missionIsDone, must be assigned.
	/// </summary>
	public GUIText[] missionText = new GUIText[3];
	public GUITexture[] missionIsDone = new GUITexture[3];
	/// <summary>
	/// Index 0 is used when a mission's completeSituation is 0, index 1 for any other value.
	/// </summary>
	public Texture[] missionPic = new Texture[2];
	public GUIText[] tipsText = new GUIText[2];
	public GUITexture[] countDown = new GUITexture[4];
	public GameObject left, right,skipObj;

	// Use this for initialization
	void Start ()
	{
		init ();
	}

	public void reset()
	{

	}

	public override void findTransform ()
	{
		// The animation component must exist on the same GameObject, because commonTouchButton and
		// commonLeaveButton fetch it with GetComponent and would fail without it.
		restartButtonPic.gameObject.AddComponent<PauseButtonAnimation> ();
		restartButton = restartButtonPic.gameObject.AddComponent<ClickButton> ();
		// sign is the key commonTapButton switches on; 10 means restart.
		restartButton.sign = 10;
		commonButtonSet (restartButton);

		resumeButtonPic.gameObject.AddComponent<PauseButtonAnimation> ();
		resumeButton = resumeButtonPic.gameObject.AddComponent<ClickButton> ();
		resumeButton.sign = 11;
		commonButtonSet (resumeButton);

		menuButtonPic.gameObject.AddComponent<PauseButtonAnimation> ();
		menuButton = menuButtonPic.gameObject.AddComponent<ClickButton> ();
		menuButton.sign = 12;
		commonButtonSet (menuButton);

		settingButtonPic.gameObject.AddComponent<PauseButtonAnimation> ();
		settingButton = settingButtonPic.gameObject.AddComponent<ClickButton> ();
		settingButton.sign = 13;
		commonButtonSet (settingButton);

		skipNoButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		skipNoButton = skipNoButtonPic.gameObject.AddComponent<ClickButton>();
		skipNoButton.sign = 14;
		commonButtonSet(skipNoButton);

		skipYesButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		skipYesButton = skipYesButtonPic.gameObject.AddComponent<ClickButton>();
		skipYesButton.sign = 15;
		commonButtonSet(skipYesButton);

		// left and right get only the animation component and no ClickButton, since displayBaseUI
		// and unDisplayUI play their slide animations on them directly.
		left.AddComponent<PauseButtonAnimation>();
		right.AddComponent<PauseButtonAnimation>();
	}

	public void commonButtonSet(ClickButton clickButton)
	{
		commonPauseButtonAnimationSet (clickButton);
		commonClickButtonDelegateSet (clickButton);
	}

	/// <summary>
	/// The press animation starts only if it is not already playing, so repeated touch events do
	/// not restart it. The click sound plays on every touch, and true is always returned.
	/// </summary>
	public override bool commonTouchButton(BaseButton obj)
	{
		if(!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
		{
			obj.gameObject.GetComponent<PauseButtonAnimation>().playAnimation(obj.pressAnimationStr);
		}
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}

	public override void commonTapButton(BaseButton obj)
	{
		// The feature view is hidden before the switch, even for a sign that no case matches.
		Platform.hideFeatureView();
		switch(obj.sign)
		{
		// Level menu: the three GameData flags pick the level destination, the pause state is
		// cleared, stored progress is reset, and loading screen 3 starts with all sound stopped.
		case 12:
			GameData.isToLevel = true;
			GameData.isToGarage = false;
			GameData.isToLimit = false;
			controler.ct_pause.resumeState();
			GamingStorageData.reset();
			GameData.isRestartScene = 0;
			controler.loadingUI.displayLoading(3);
			controler.myAudio.stopAllSound();
			break;
		// Restart: the overlay hides with isToSetting false so its close animations run, then
		// isRestartScene 1 and loading screen 2.
		case 10:
			controler.ct_pause.resumeState();
			GamingStorageData.reset();
			controler.pauseDisplayUI.unDisplayUI(false);
			GameData.isRestartScene = 1;
			controler.loadingUI.displayLoading(2);
			controler.myAudio.stopAllSound();
			break;
		case 11:
			controler.ct_pause.resume();
			break;
		// isInSetting is set first, the overlay hides at once, and loadSetting makes sure
		// settingClickUI exists before displayUI is called on it.
		case 13:
			controler.ct_pause.isInSetting = true;
			unDisplayUI(true);
			loadSetting();
			controler.settingClickUI.displayUI(1);
			break;
		case 14:
			controler.ct_pause.skipResume();
			break;
		// Skip yes works like the menu case without setting the destination flags, and it also
		// hides the whole skip prompt.
		case 15:
			GamingStorageData.reset();
			GameData.isRestartScene = 0;
			controler.ct_pause.resumeState();
			controler.loadingUI.displayLoading(3);
			controler.myAudio.stopAllSound();
			skipObj.SetActiveRecursively(false);
			break;
		}
	}

	/// <summary>
	/// The settings prefab is instantiated from Resources only on the first call and cached on
	/// controler, so later calls reuse it; the controler link is assigned before init runs.
	/// </summary>
	public void loadSetting()
	{
		if(controler.settingClickUI == null)
		{
			GameObject obj = Resources.Load("GUI/Common/SettingUI") as GameObject;
			obj = Instantiate(obj) as GameObject;
			controler.settingClickUI = obj.GetComponent<SettingClickUI>();
			controler.settingClickUI.controler = controler;
			controler.settingClickUI.init();
		}
	}

	public override void commonLeaveButton(BaseButton obj)
	{
		obj.gameObject.GetComponent<PauseButtonAnimation>().playAnimation(obj.unPressAnimationStr);
	}

	public override void commonDragButton(BaseButton obj)
	{
		
	}

	/// <summary>
	/// unDisplayUI calls this by name through Invoke, so renaming it silently stops the delayed
	/// hide.
	/// </summary>
	public void setAllStateFalse()
	{
		setAllState (false);
		restartButtonPic.transform.localScale = new Vector3(0F,0F,0F);
	}

	/// <summary>
	/// In teach mode only tipSign is toggled and pauseSign is left alone; otherwise it is the other
	/// way round.
	/// </summary>
	public void setAllState(bool state)
	{
		restartButtonPic.gameObject.active = state;
		resumeButtonPic.gameObject.active = state;
		menuButtonPic.gameObject.active = state;
		settingButtonPic.gameObject.active = state;
		resumeSign.gameObject.active = state;
		restartSign.gameObject.active = state;
		menuSign.gameObject.active = state;
		settingSign.gameObject.active = state;
		left.active = state;
		right.active = state;
		if(GameData.isTeach)
		{
			tipSign.gameObject.active = state;
		}
		else
		{
			pauseSign.gameObject.active = state;
		}
	}

	/// <summary>
	/// With isToSetting true the base elements hide at once. With false the gray fade and side
	/// slide-outs play, and the hide is put off by about a third of a second so they can be seen.
	/// </summary>
	public void unDisplayUI(bool isToSetting)
	{
		if(!isToSetting)
		{
			gray.animation.Play("pauseGrayDisappear");
			whiteUp.gameObject.active = false;
			whiteDown.gameObject.active = false;
			
			left.GetComponent<PauseButtonAnimation>().playAnimation(LEFT_DIS_APPEAR);
			right.GetComponent<PauseButtonAnimation>().playAnimation(RIGHT_DIS_APPEAR);
			Invoke("setAllStateFalse", 0.3333333F);
		}
		else
		{
			setAllState(false);
		}

		// Mission rows and tips hide on both paths, whatever the teach mode.
		for(int i=0;i<3;i++)
		{
			missionText[i].gameObject.active = false;
			missionIsDone[i].gameObject.active = false;
		}
		
		tipsText[0].gameObject.active = false;
		tipsText[1].gameObject.active = false;
	}

	/// <summary>
	/// Feature view 2 is shown, then the base layer, then tips in teach mode or the mission list
	/// otherwise, which matches the teach split in setAllState.
	/// </summary>
	public void displayUI(bool isToSetting)
	{
		Platform.showFeatureView(2);
		displayBaseUI(isToSetting);
		if(GameData.isTeach)
		{
			displayTipsUI();
		}
		else
		{
			displayMissionUI();
		}
	}

	public void displayTipsUI()
	{
		// Tips.tipOne and Tips.tipTwo index tipsArray; the two entries are shown numbered 1. and
		// 2.
		tipsText[0].text = "1." + Tips.tipsArray[Tips.tipOne];
		tipsText[1].text = "2." + Tips.tipsArray[Tips.tipTwo];
		tipsText[0].gameObject.active = true;
		tipsText[1].gameObject.active = true;
	}

	public void displayMissionUI()
	{
		// Example: completeSituation {0, 1, 0} shows missionPic[0], missionPic[1], missionPic[0]
		// beside the three descriptions.
		for(int i=0;i<3;i++)
		{
			missionIsDone[i].gameObject.active = true;
			missionText[i].gameObject.active = true;
			if(controler.ct_pause.completeSituation[i] == 0)
			{
				missionIsDone[i].texture = missionPic[0];
			}
			else
			{
				missionIsDone[i].texture = missionPic[1];
			}
			missionText[i].text = controler.ct_mission.missionDestribe[i];
		}
	}

	public void displayBaseUI(bool isToSetting)
	{
		whiteUp.gameObject.active = true;
		whiteDown.gameObject.active = true;
		
		setAllState (true);
		// This clears the isInSetting flag that the settings button sets, every time the overlay
		// comes back.
		controler.ct_pause.isInSetting = false;
		// Returning from settings skips the gray fade-in and slide-ins, because unDisplayUI(true)
		// never played their exit animations.
		if(!isToSetting)
		{
			gray.gameObject.active = true;
			gray.GetComponent<PauseButtonAnimation>().playAnimation("pauseGrayAppear");
			left.GetComponent<PauseButtonAnimation>().playAnimation(LEFT_APPEAR);
			right.GetComponent<PauseButtonAnimation>().playAnimation(RIGHT_APPEAR);
		}
	}
}
