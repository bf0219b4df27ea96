/*
 * Plays a clip by setting normalizedTime from Time.realtimeSinceStartup, so playback advances even
 * when Time.timeScale is zero. playAnimation switches off the previous clip and starts the new
 * one. Update advances, loops or ends it. While a ChooseLevelDisplay is registered, Update calls
 * its reflectFollow each frame.
 */
using UnityEngine;

public class PauseButtonAnimation : MonoBehaviour {
	
	private float startTime;
	private float length;
	private string animationStr;
	
	public bool isStart = false;
	
	private ChooseLevelDisplay levelDisplay;
	
	public bool isLoop = false;	
	
	public void playAnimation(string s){		//设置动画名称
		
		if(animationStr != null ){
			// The previous clip is disabled and given zero weight, so only the new clip
			// contributes.
			animation[animationStr].enabled = false;
			animation[animationStr].weight = 0;
		}
		
		animationStr = s;
		
		animation[animationStr].enabled 		= true;
		animation[animationStr].weight 			= 1;
		length = animation[animationStr].length;
		startTime = Time.realtimeSinceStartup;
		isStart = true;
		animation[animationStr].normalizedTime = (Time.realtimeSinceStartup-startTime)/length;
	}
	
	public bool isPlayAnimation(string s){
		
		// s must not be null. With no clip playing, animationStr is null and the result is false.
		if(s.Equals(animationStr)){
			return true;
		}
		return false;
	}
	
	public void chooseLevelAnimation(ChooseLevelDisplay chooseLevelDisplay){
		
		levelDisplay = chooseLevelDisplay;
		// Called at once so the display matches before the next Update.
		levelDisplay.reflectFollow();
	}
	
	void Update(){
		
		if(isStart){
		
			// Clamped at the final frame; a looping clip restarts from now, otherwise the final
			// frame is sampled and the clip is switched off with zero weight, so it never mixes
			// with the next one.
			if(Time.realtimeSinceStartup-startTime >= length){
				animation[animationStr].normalizedTime = 1;
				
				if(isLoop){	
					startTime = Time.realtimeSinceStartup;
				}else{
					animation.Sample();
					animation[animationStr].enabled = false;
					animation[animationStr].weight = 0;
					animationStr = null;
					isStart = false;	
				}
				
				if(levelDisplay != null){
					
					levelDisplay.reflectFollow();
				}
			}else{
				animation[animationStr].normalizedTime = (Time.realtimeSinceStartup-startTime)/length;
				
				if(levelDisplay != null){
					
					levelDisplay.reflectFollow();
				}
			}
		}
		
		if(!isStart && animationStr != null){
			
			animation[animationStr].enabled = false;
		}
	}
}
