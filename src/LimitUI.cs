/*
 * Runs a time-limited coin offer. The offer ends LIMIT_HOURS after FileData.limitStartTime, and it
 * stays open only while that end lies ahead and the offer is unbought. displayUI computes the time
 * left through getLeftLimitTime and writes it into the panel text. Buttons with signs 90 (buy) and
 * 91 (close) are wired in findTransform. Every touch, tap and leave is ignored while the top bar's
 * isPurchase flag is set. A paid buy credits the coins, marks the offer bought and returns to the
 * main screen.
 */
using System;
using UnityEngine;

/// <summary>
/// Time-limited coin offer: it runs LIMIT_HOURS from the first launch (FileData.limitStartTime)
/// until bought; the end is fixed at that start.
/// </summary>
public class LimitUI : BaseUILogic {
	
	public MainUI mainUi;
	
	public GameObject allObj;
	public GUIText limitText;
	public GUITexture buyPic;
	public GUITexture closePic;
	
	private ClickButton buyButton;
	private ClickButton closeButton;
	
	public string leftTime = "";
	// -1 over, 1 under an hour left, 0 otherwise
	public int isOverSoon = 0;
	
	void Start(){
		init();
		allObj.SetActiveRecursively(false);
	}
	
	public long getEndTime(){
		// The end is in ticks, for example a LIMIT_HOURS of 24 adds 24 × 36,000,000,000 ticks to
		// the stored start.
		return FileData.limitStartTime + AdjustData.LIMIT_HOURS * TimeSpan.TicksPerHour;
	}
	
	public bool checkLimit(){
		// The offer is open only before the end tick and while limitIsBuy is 0, so a bought offer
		// counts as over even with time left.
		return DateTime.Now.Ticks < getEndTime() && FileData.limitIsBuy == 0;
	}
	
	public void getLeftLimitTime(){
		if(!checkLimit()){
			isOverSoon = -1;
			leftTime = "00:00:00";
			return;
		}
		TimeSpan left = new TimeSpan(getEndTime() - DateTime.Now.Ticks);
		// Hours come from (int)TotalHours, so they can pass 24: 1 day 2 h 5 min 9 s left shows as
		// "26:05:09".
		leftTime = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
		if(left.TotalHours < 1){
			isOverSoon = 1;
		}else{
			isOverSoon = 0;
		}
	}
	
	public void displayUI(){
		allObj.SetActiveRecursively(true);
		getLeftLimitTime();
		limitText.text = "Limited offer: " + AdjustData.LIMIT_COIN + " coins\nTime left: " + leftTime;
	}
	
	public void unDisplayUI(){
		allObj.SetActiveRecursively(false);
		mainUi.displayMain();
	}
	
	public override void findTransform(){
		buyButton = buyPic.gameObject.AddComponent<ClickButton>();
		buyButton.sign = 90;
		commonPauseButtonAnimationSet(buyButton);
		commonClickButtonDelegateSet(buyButton);
		
		closeButton = closePic.gameObject.AddComponent<ClickButton>();
		closeButton.sign = 91;
		commonCubeButtonAnimationSet(closeButton);
		commonClickButtonDelegateSet(closeButton);
	}
	
	public override bool commonTouchButton(BaseButton obj){
		// While isPurchase is set, no press animation or sound plays, but true is still returned.
		if(mainUi.commonClickUI.isPurchase){
			return true;
		}
		if(!obj.animation.IsPlaying(obj.pressAnimationStr)){
			obj.animation.Play(obj.pressAnimationStr);
		}
		mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	public override void commonTapButton(BaseButton obj){
		if(mainUi.commonClickUI.isPurchase){
			return;
		}
		switch(obj.sign){
			case 90:
				// Only a paid purchase gives the coins and ends the offer.
				if(Platform.buy("limit")){
					FileData.setCoinCount(FileData.coinCount + AdjustData.LIMIT_COIN);
					FileData.setLimitIsBuy();
					unDisplayUI();
				}
				break;
			case 91:
				unDisplayUI();
				break;
		}
	}
	
	public override void commonLeaveButton(BaseButton obj){
		if(mainUi.commonClickUI.isPurchase){
			return;
		}
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj){
		
	}
}
