using System;
using UnityEngine;

/// <summary>
/// Daily bonus: the first menu of a day grants boundsCoin[streak], the streak counting
/// consecutive days.
/// </summary>
public class BoundsUI : BaseUILogic {
	
	public MainUI mainUi;
	
	public GameObject allObj;
	public GUIText boundsText;
	public GUITexture closePic;
	
	private ClickButton closeButton;
	
	void Start(){
		init();
		allObj.SetActiveRecursively(false);
	}
	
	public int getToday(){
		return (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay);
	}
	
	/// <summary>
	/// -1 when today's bonus is taken; else the streak index: yesterday's count + 1 (capped at
	/// the last bonus), or 0 when a day was missed.
	/// </summary>
	public int getBounds(){
		int today = getToday();
		if(FileData.boundsDay == today){
			return -1;
		}
		if(FileData.boundsDay == today - 1){
			return Mathf.Min(FileData.boundsCount + 1, AdjustData.boundsCoin.Length - 1);
		}
		return 0;
	}
	
	public void start(int sign){
		allObj.SetActiveRecursively(true);
		boundsText.text = "Daily bonus, day " + (sign + 1) + ": " + AdjustData.boundsCoin[sign] + " coins";
		
		// Granted and saved at once, so getBounds is -1 for the rest of the day.
		FileData.setCoinCount(FileData.coinCount + AdjustData.boundsCoin[sign]);
		FileData.setBounds(getToday(), sign);
	}
	
	public override void findTransform(){
		closeButton = closePic.gameObject.AddComponent<ClickButton>();
		closeButton.sign = 95;
		commonPauseButtonAnimationSet(closeButton);
		commonClickButtonDelegateSet(closeButton);
	}
	
	public override bool commonTouchButton(BaseButton obj){
		if(!obj.animation.IsPlaying(obj.pressAnimationStr)){
			obj.animation.Play(obj.pressAnimationStr);
		}
		mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	public override void commonTapButton(BaseButton obj){
		if(obj.sign == 95){
			allObj.SetActiveRecursively(false);
			mainUi.displayMain();
		}
	}
	
	public override void commonLeaveButton(BaseButton obj){
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj){
		
	}
}
