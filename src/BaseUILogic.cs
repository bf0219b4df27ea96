/*
 * Abstract base for UI controllers that create buttons and wire them up. init runs the subclass's
 * findTransform, which adds BaseButton components and calls the helpers here. The animation
 * helpers register press and unpress clips on each button. They also store the clip names, so the
 * handlers can later play those clips by name. commonClickButtonDelegateSet points all four of a
 * button's delegates at the subclass's common* handlers.
 */
using UnityEngine;

public abstract class BaseUILogic : MonoBehaviour {

	//animation
	public const string cubePressAnimationStr		= "CubeButtonPress";
	public const string cubeUnPressAnimationStr		= "CubeButtonUnpress";
	public const string pausePressAnimationStr 		= "PauseButtonPressSmall";
	public const string pauseUnPressAnimationStr 	= "PauseButtonUnpressBig";
	public const string iconPressAnimationStr 		= "iconButtonPress";
	public const string iconUnPressAnimationStr		= "iconButtonUnpress";
	public const string ScaleButtonPressAnimationStr 	= "ScaleButtonPress";
	public const string ScaleButtonUnPressAnimationStr 	= "ScaleButtonUnPress";
	
	
	
	/// <summary>
	/// These clips are assigned on the component and registered under the name constants above.
	/// Only the cube and pause pairs are registered by helpers here.
	/// </summary>
	public AnimationClip cubePress;
	public AnimationClip cubeUnpress;
	public AnimationClip pausePress;
	public AnimationClip pauseUnpress;
	public AnimationClip iconPress;
	public AnimationClip iconUnpress;
	public AnimationClip scaleButtonPress;
	public AnimationClip unScaleButtonPress;
	//------------------------------

	public void init(){	findTransform(); }

	public abstract void findTransform();		//寻找模型，单一初始化，因为按键小项目碎
	//-------------------------------//
	public abstract bool commonTouchButton(BaseButton obj);		//按下某一个按钮时的动作
	public abstract void commonLeaveButton(BaseButton obj);		//离去时的动作
	public abstract void commonTapButton(BaseButton obj);		//点击松开后的动作
	public abstract void commonDragButton(BaseButton obj);
	//-------------------------------//
	public void commonPauseButtonAnimationSet(BaseButton baseButton){
		baseButton.pressAnimationStr = pausePressAnimationStr;
		baseButton.unPressAnimationStr = pauseUnPressAnimationStr;
		// An existing Animation component is reused, so a second call adds no second component.
		// With playAutomatically off, no clip starts when the object activates.
		Animation anim = baseButton.gameObject.GetComponent<Animation>();
		if(anim == null){
			anim = baseButton.gameObject.AddComponent<Animation>();
		}
		anim.playAutomatically = false;
		// gameObject.animation is the same component fetched or added just above.
		baseButton.gameObject.animation.AddClip(pausePress, pausePressAnimationStr);
		baseButton.gameObject.animation.AddClip(pauseUnpress, pauseUnPressAnimationStr);
	}
	
	public void commonCubeButtonAnimationSet(BaseButton baseButton){
		baseButton.pressAnimationStr = cubePressAnimationStr;
		baseButton.unPressAnimationStr = cubeUnPressAnimationStr;
		Animation anim = baseButton.gameObject.GetComponent<Animation>();
		if(anim == null){
			anim = baseButton.gameObject.AddComponent<Animation>();
		}
		anim.playAutomatically = false;
		baseButton.gameObject.animation.AddClip(cubePress, cubePressAnimationStr);
		baseButton.gameObject.animation.AddClip(cubeUnpress, cubeUnPressAnimationStr);
	}
	
	public void commonClickButtonDelegateSet(BaseButton baseButton){
		// The assignments replace any earlier delegates rather than combining with them. After
		// this call every callback of the button reaches this object.
		baseButton.touchDelegate = commonTouchButton;
		baseButton.clickDelegate = commonTapButton;
		baseButton.leaveDelegate = commonLeaveButton;
		baseButton.dragDelegate = commonDragButton;
	}
	
	
	public bool checkIsListButton(BaseButton baseButton){
		// GetComponent also matches subclasses, so ListButtonAcross and ListButtonVertical count
		// as list buttons.
		if(baseButton.GetComponent<ListButton>() != null){
			return true;
		}
		return false;
	}
	
	public bool checkIsClickButton(BaseButton baseButton){
		if(baseButton.GetComponent<ClickButton>() != null){
			return true;
		}
		return false;
	}
}
