/*
 * Handles input on the level result screen. findTransform attaches a ClickButton to each button
 * picture, or a ListButtonVertical to the account list, and tags each with a sign that
 * commonTapButton switches on. resultState, which findTransform starts at wait, gates which taps
 * act: next, retry and menu only work in lastUIShow, and in rate only the two rate buttons
 * animate. Every handler returns early while the shared purchase flag is set. Dragging moves
 * controler.resultDisplayUI.accountParent vertically within its bounds plus allowOverstep, and a
 * release outside the bounds starts a timed slide back that Update plays at resumeSpeed.
 */
using UnityEngine;

public class ResultClickUI : BaseUILogic {
	/// <summary>
	/// Phases of the result screen; the touch, tap, leave and drag handlers branch on them.
	/// </summary>
	public enum STATE
	{
		wait,
		accountListDisplaying,
		accountListShow,
		lastUIShow,
		tips,
		rate
	}
	public GUITexture accountNextButtonGui;
	public ClickButton accountNextButton;
	public GUITexture nextButtonPic;
	public ClickButton nextButton;
	public GUITexture menuButtonPic;
	public ClickButton menuButton;
	public GUITexture retryButtonPic;
	public ClickButton retryButton;
	public GUITexture accountListPic;
	public ListButtonVertical accountListBackground;
	public GUITexture rateYesPic;
	public ClickButton rateYesButton;
	public GUITexture rateNoPic;
	public ClickButton rateNoButton;
	/// <summary>
	/// True once a drag has moved the list; it holds off Update's slide back until the finger
	/// leaves.
	/// </summary>
	public bool isListMove;
	bool isResumeStart;
	/// <summary>
	/// Slide-back state: resumeStart and resumeEnd are y positions, resumeLastTime is the duration
	/// in seconds, and resumeSpeed is units per second.
	/// </summary>
	float resumeStartTime,resumeLastTime,resumeSpeed = 2f,resumeStart,resumeEnd;
	public Controler controler;
	public STATE resultState;
	// Use this for initialization
	void Start () {
		init ();
	}

	public override void findTransform ()
	{
		resultState = STATE.wait;
		accountNextButton = accountNextButtonGui.gameObject.AddComponent<ClickButton> ();
		accountNextButton.sign = 30;
		commonButtonSet (accountNextButton);

		menuButton = menuButtonPic.gameObject.AddComponent<ClickButton>();
		menuButton.sign = 33;
		commonButtonSet(menuButton);

		retryButton = retryButtonPic.gameObject.AddComponent<ClickButton>();
		retryButton.sign = 32;
		commonButtonSet(retryButton);

		nextButton = nextButtonPic.gameObject.AddComponent<ClickButton>();
		nextButton.sign = 31;
		commonButtonSet(nextButton);

		accountListBackground = accountListPic.gameObject.AddComponent<ListButtonVertical>();
		accountListBackground.sign = 34;
		commonButtonSet(accountListBackground);

		rateYesButton = rateYesPic.gameObject.AddComponent<ClickButton>();
		rateYesButton.sign = 36;
		commonButtonSet(rateYesButton);

		rateNoButton = rateNoPic.gameObject.AddComponent<ClickButton>();
		rateNoButton.sign = 37;
		commonButtonSet(rateNoButton);
	}

	public void commonButtonSet(BaseButton baseButton)
	{
		commonPauseButtonAnimationSet (baseButton);
		commonClickButtonDelegateSet (baseButton);
	}

	/// <summary>
	/// Returns false while a purchase is running or the button's object is inactive, and true
	/// otherwise, even when no animation plays. In tips nothing animates.
	/// </summary>
	public override bool commonTouchButton(BaseButton obj)
	{
		if(controler.resultDisplayUI.commonClickUI.isPurchase)
		{
			return false;
		}
		if(!obj.gameObject.active)
		{
			return false;
		}
		if(!obj.animation.IsPlaying(obj.pressAnimationStr))
		{
			if(resultState == STATE.tips)
			{
				
			}
			else if(resultState == STATE.rate)
			{
				// The rate buttons are matched by GameObject name, not by reference.
				if(obj.name.Equals(rateYesPic.gameObject.name) || obj.name.Equals(rateNoPic.gameObject.name))
				{
					obj.animation.Play(obj.pressAnimationStr);
					controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				}
			}
			else
			{
				obj.animation.Play(obj.pressAnimationStr);
				controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
			}
		}
		return true;
	}

	public override void commonTapButton(BaseButton obj)
	{
		if(controler.resultDisplayUI.commonClickUI.isPurchase)
		{
			return;
		}
		switch(obj.sign)
		{
		// Account next: a tap during the list animation skips it, a tap once the list is fully
		// shown jumps to the last view, and any other state ignores it.
		case 30:
			if(resultState == STATE.accountListDisplaying)
			{
				controler.resultDisplayUI.skipAccountListDisplay();
			}
			else if(resultState == STATE.accountListShow)
			{
				controler.resultDisplayUI.jumpToLast();
			}
			break;
		case 31:
			// If isNext is false, a non-teach game shows a tip with the stars still needed instead
			// of advancing.
			if(controler.resultDisplayUI.isNext)
			{
				if(resultState == STATE.lastUIShow)
				{
					Platform.hideFeatureView();
					if(GameData.isTeach)
					{
						GamingStorageData.reset();
						GameData.isRestartScene = 0;
						controler.loadingUI.displayLoading(3);
						controler.myAudio.stopAllSound();
					}
					else
					{
						GamingStorageData.reset();
						// On the last small map index, scene 0 loads instead of a next map.
						if(GameData.smallMapIndex == AdjustData.SMALL_MAP_COUNT-1)
						{
							ApplicationLevel.LoadLevel(0);
							controler.myAudio.stopAllSound();
						}
						else
						{
							// compareMap gets the current and next index before the increment, so
							// these two lines cannot swap.
							GameData.isRestartScene = Func.compareMap(GameData.smallMapIndex, GameData.smallMapIndex + 1);
							GameData.smallMapIndex++;
							controler.myAudio.stopAllSound();
							controler.resultDisplayUI.missionDisplay(0);
						}
					}
				}
			}
			else
			{
				if(!GameData.isTeach)
				{
					nextButton.gameObject.animation.Play(nextButton.unPressAnimationStr);
					// Example: mustStarCount 30 and starCount 22 shows "Collect 30 stars to
					// unlock. (8 left)"; the integer subtraction runs before the string
					// concatenation.
					controler.resultDisplayUI.displayTips("Collect "+controler.resultDisplayUI.mustStarCount +
				                                          " stars to unlock. ("+(controler.resultDisplayUI.mustStarCount - FileData.starCount+" left)"));
				}
			}
			break;
		case 32:
			// Retry sets isRestartScene 1; teach mode reloads through loading screen 2, and
			// otherwise missionDisplay(0) shows with smallMapIndex unchanged.
			if(resultState == STATE.lastUIShow)
			{
				Platform.hideFeatureView();
				GamingStorageData.reset();
				GameData.isRestartScene = 1;
				controler.myAudio.stopAllSound();
				if(GameData.isTeach)
				{
					controler.loadingUI.displayLoading(2);
				}
				else
				{
					controler.resultDisplayUI.missionDisplay(0);
				}
			}
			break;
		case 33:
			if(resultState == STATE.lastUIShow)
			{
				GameData.isToLevel = true;
				GameData.isToGarage = false;
				GameData.isToLimit = false;
				Platform.hideFeatureView();
				GamingStorageData.reset();
				GameData.isRestartScene = 0;
				controler.loadingUI.displayLoading(3);
				controler.myAudio.stopAllSound();
			}
			break;
		case 35:
			controler.resultDisplayUI.unDisplayTips();
			break;
		case 37:
			controler.resultDisplayUI.unDisplayRate();
			break;
		// Rate yes closes the prompt, opens the platform rating and logs the event.
		case 36:
			controler.resultDisplayUI.unDisplayRate();
			Platform.rate();
			Platform.rateUsFlurrySend("rate us from level end!");
			break;
		}
	}

	/// <summary>
	/// Click buttons play their release animation except in tips. The list button ends a drag and,
	/// if the list moved, starts the slide back.
	/// </summary>
	public override void commonLeaveButton(BaseButton obj)
	{
		if(controler.resultDisplayUI.commonClickUI.isPurchase)
		{
			return;
		}
		if(checkIsClickButton(obj))
		{
			if(resultState == STATE.tips)
			{
				
			}
			else
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
		}
		if(checkIsListButton(obj))
		{
			if(isListMove)
			{
				isListMove = false;
				setRightPosition();
			}
		}
	}

	/// <summary>
	/// Acts only in accountListShow. checkCanDrag trims diff in place before it is added, and both
	/// branches add the same offset, so the sign of diff carries the direction.
	/// </summary>
	public override void commonDragButton(BaseButton obj)
	{
		if(controler.resultDisplayUI.commonClickUI.isPurchase)
		{
			return;
		}
		if(resultState == STATE.accountListShow)
		{
			if(checkIsListButton(obj) && checkCanDrag(obj.dir,ref obj.diff))
			{
				isListMove = true;
				if(obj.dir == 10002)
				{
					controler.resultDisplayUI.accountParent.transform.position += new Vector3(0,obj.diff,0);
				}
				else
				{
					controler.resultDisplayUI.accountParent.transform.position += new Vector3(0,obj.diff,0);
				}
			}
		}
	}

	/// <summary>
	/// Always returns true; it trims diff so the list stops at a bound plus allowOverstep. dir
	/// 10002 checks the max side, any other value the min side. Example: max 5, overstep 1, y 5.5
	/// and diff 1 give diff 0.5, landing on 6.
	/// </summary>
	public bool checkCanDrag(int dir,ref float diff)
	{
		if(dir == 10002)
		{
			if(controler.resultDisplayUI.accountParent.transform.position.y + diff > controler.resultDisplayUI.maxAccountPosition + controler.resultDisplayUI.allowOverstep)
			{
				diff = controler.resultDisplayUI.maxAccountPosition + controler.resultDisplayUI.allowOverstep - controler.resultDisplayUI.accountParent.transform.position.y;
			}
		}
		else
		{
			if(controler.resultDisplayUI.accountParent.transform.position.y + diff < controler.resultDisplayUI.minAccountPosition - controler.resultDisplayUI.allowOverstep)
			{
				diff = controler.resultDisplayUI.minAccountPosition - controler.resultDisplayUI.allowOverstep - controler.resultDisplayUI.accountParent.transform.position.y;
			}
		}
		return true;
	}

	/// <summary>
	/// When y lies outside min to max, a slide to the nearest bound is recorded, lasting distance
	/// over resumeSpeed; inside the range nothing happens. Example: y -1, min 0 and speed 2 give
	/// 0.5 seconds.
	/// </summary>
	public void setRightPosition()
	{
		if(controler.resultDisplayUI.accountParent.transform.position.y < controler.resultDisplayUI.minAccountPosition)
		{
			isResumeStart = true;
			resumeStart = controler.resultDisplayUI.accountParent.transform.position.y;
			resumeEnd = controler.resultDisplayUI.minAccountPosition;
			resumeLastTime = Mathf.Abs(resumeEnd - resumeStart)/resumeSpeed;
			resumeStartTime = Time.time;
		}
		if(controler.resultDisplayUI.maxAccountPosition < controler.resultDisplayUI.accountParent.transform.position.y)
		{
			isResumeStart = true;
			resumeStart = controler.resultDisplayUI.accountParent.transform.position.y;
			resumeEnd = controler.resultDisplayUI.maxAccountPosition;
			resumeLastTime = Mathf.Abs(resumeEnd - resumeStart)/resumeSpeed;
			resumeStartTime = Time.time;
		}
	}

	void Update()
	{
		// The list moves linearly by the elapsed fraction of resumeLastTime. Once the time passes,
		// it is set exactly on resumeEnd so no rounding remains.
		if(isResumeStart && !isListMove)
		{
			if(Time.time - resumeStartTime > resumeLastTime)
			{
				controler.resultDisplayUI.accountParent.transform.position = new Vector3(controler.resultDisplayUI.accountParent.transform.position.x,resumeEnd,controler.resultDisplayUI.accountParent.transform.position.z);
				isResumeStart = false;
			}
			else
			{
				controler.resultDisplayUI.accountParent.transform.position = new Vector3(controler.resultDisplayUI.accountParent.transform.position.x,resumeStart + (resumeEnd - resumeStart)*(Time.time - resumeStartTime)/resumeLastTime,controler.resultDisplayUI.accountParent.transform.position.z);
			}
		}
		// Outside wait, Escape, which Unity also reports for the Android back key, closes the
		// platform screen view when one is showing.
		if((resultState != STATE.wait) && Input.GetKeyDown(KeyCode.Escape))
		{
			if(Platform.checkScreenViewIsShowing())
			{
				Platform.closeScreenView();
			}
		}
	}
}
