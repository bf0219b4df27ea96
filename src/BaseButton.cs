/*
 * Base component for screen-space buttons. Awake caches the guiTexture's screen rectangle,
 * enlarged by extraRect, and inArea tests whether a point lies inside it. A UI logic class fills
 * the four delegate fields, and subclasses move newState between the ButtonState values from input
 * each frame.
 */
using UnityEngine;

public class BaseButton : MonoBehaviour {
	
	public delegate void clickButton(BaseButton obj);		//点击
	public delegate bool touchButton(BaseButton obj);		//触碰
	public delegate void leaveButton(BaseButton obj);		//离去
	public delegate void dragButton(BaseButton obj);		//拖拽
	
	public ButtonState oldState;
	public ButtonState newState;
	
	public int sign;			//ID
	
	public int dir;         	//方向
	public float diff;			//长度差距
	public float speed;			//速度
	public float touchTime;		//触碰时间
	
	public bool isTouch;		//是否触碰
	
	public string pressAnimationStr;		//压动画string
	public string unPressAnimationStr;		//压动画string
	
	public GameObject parent;				//父物体
	public bool isParent;					//是否为父物体
	
	public clickButton clickDelegate;		//单击，点击事件
	public touchButton touchDelegate;		//触碰，按下事件
	public leaveButton leaveDelegate;		//离去事件
	public dragButton dragDelegate;			//拖拽事件
	
	public Rect rect;				//矩形
	public Rect extraRect;
	//-------------------------------
	public enum ButtonState{
		WAIT,
		TOUCH,
		MOVE,
		CLICK,
		DRAG
	}
	
	void Awake () {
		GlobalDefine.init();
		// The rect is fixed here, so a later addExtraRect only takes effect after resetRect.
		// Example: a screen rect (100,50,80,40) with extraRect (-10,-10,20,20) gives
		// (90,40,100,60).
		rect = guiTexture.GetScreenRect();
		rect = new Rect( rect.x + extraRect.x, rect.y + extraRect.y,
   			 			 rect.width + extraRect.width, rect.height + extraRect.height);
	}
	
	public void resetRect(){
		rect = guiTexture.GetScreenRect();
		rect = new Rect( rect.x + extraRect.x, rect.y + extraRect.y,
						 rect.width + extraRect.width, rect.height + extraRect.height);
	}
	
	public void addExtraRect(Rect extraRect){
		this.extraRect = extraRect;
	}
	
	public bool inArea(Vector2 position, GameObject mArea){ 	//是否在这个区域里
		
		// The comparisons are strict, so a point exactly on an edge counts as outside.
		if(position.x > rect.xMin &&
			position.x < rect.xMax &&
			position.y > rect.yMin &&
			position.y < rect.yMax )
				return true;
		
		return false;
	}
	
}
