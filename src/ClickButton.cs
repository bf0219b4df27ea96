/*
 * Per-frame state machine that turns mouse input, or on Android touch input, over the button rect
 * into touch, click and leave callbacks. touch asks touchDelegate whether to accept the press.
 * click calls clickDelegate and then leave. leave calls leaveDelegate and returns to WAIT, so
 * every click is followed by a leave.
 */
using UnityEngine;

public class ClickButton : BaseButton {
	
	public int bigMapIndex;				//属于第几关卡场景
	public int smallMapIndex;			//属于第几小关卡-场景
	public Animation link;		//闪卡关卡按钮
		//-------------------------------
	
	void Start () {
		
		oldState = ButtonState.WAIT;
		newState = ButtonState.WAIT;
	}
	
	void Update () {
		
		// Buttons marked isParent react to no input.
		if(isParent){return;}
		
		if(Application.platform != RuntimePlatform.Android){
			
			if(inArea(Input.mousePosition, gameObject)){		
				
				if(Input.GetMouseButtonDown(0)){
					if(touch()){
						newState = ButtonState.TOUCH;
					}
				}else if(Input.GetMouseButtonUp(0)){
					if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE){
						newState = ButtonState.CLICK;
						click();
					}
				}else if(Input.GetMouseButton(0)){
					// Holding the button down while moving into the area starts a press in MOVE,
					// so releasing there still clicks.
					if(newState == ButtonState.WAIT){
						if(touch()){
							newState = ButtonState.MOVE;
						}
					}
				}
				
			}else{							
				
				if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE){
					leave();
				}
				
			}
		}else{
			
			if(Input.touchCount > 0){
				
				// isTouch records whether any touch this frame lies inside the rect. If none does,
				// an active press is left.
				isTouch = false;
				
				for(int i=0; i<Input.touches.Length; i++){
					
					Touch currentTouch = Input.touches[i];
										
					if(inArea(currentTouch.position, gameObject)){ 
						
						isTouch = true;
						
						if(currentTouch.phase == TouchPhase.Began){
							if(newState == ButtonState.WAIT){
								if(touch()){
									newState = ButtonState.TOUCH;
								}
							}
						}else if(currentTouch.phase == TouchPhase.Moved){
							if(newState == ButtonState.WAIT){
								if(touch()){
									newState = ButtonState.MOVE;
								}
							}
						}else if(currentTouch.phase == TouchPhase.Ended || currentTouch.phase == TouchPhase.Canceled){
							// Ended and Canceled both count as a click.
							if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE){
								newState = ButtonState.CLICK;
								click();
							}
						}
					}
				}
				
				if(!isTouch){
					if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE){
						leave();
					}
				}
				
			}else{
				
				if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE){
					leave();
				}
			}
		}
	}
	
	public bool touch(){
		return touchDelegate(this);
	}
	
	public void click(){
		clickDelegate(this);
		leave();
	}
	
	public void leave(){
		leaveDelegate(this);
		reset();
	}
	
	private void reset(){
		newState = ButtonState.WAIT;
	}
}
