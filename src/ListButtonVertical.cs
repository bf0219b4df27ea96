/*
 * Vertical drag button driven by mouse input. A press records the y position. While the button is
 * held, every move beyond distance fires dragDelegate and resets start, so each drag is measured
 * from the last one. Release or leaving the rect fires leaveDelegate.
 */
using UnityEngine;

public class ListButtonVertical : ListButton {
	


	// Use this for initialization
	void Start () {
		
		getDistance();
	}
	
	// Update is called once per frame
	void Update () {
		if(inArea(Input.mousePosition, gameObject)){
			
			
			if(Input.GetMouseButtonDown(0)){
				start = Input.mousePosition.y;
				newState = ButtonState.TOUCH;
				touchTime = Time.time;
			}
			
			if(Input.GetMouseButton(0) && checkIsDrag()){
				newState = ButtonState.DRAG;
				start = Input.mousePosition.y;
				drag();
			}
					
			if(Input.GetMouseButtonUp(0)){
				if(newState == ButtonState.TOUCH || newState == ButtonState.DRAG){
					leave();
					newState = ButtonState.WAIT;
				}
			}

			
		}else{
			
			if(newState == ButtonState.TOUCH || newState == ButtonState.DRAG){
				leave();
				newState = ButtonState.WAIT;
				}
			}
	}
	
	public void leave(){
		leaveDelegate(this);
	}
	public void drag(){
		dragDelegate(this);
	}
	
	public override void getDistance(){
		// The threshold is 10 pixels times the vertical screen scale.
		distance = ( GlobalDefine.screenScale.y ) *10;
	}
	
	public override bool checkIsDrag(){
		
		Vector3 nowPos = Input.mousePosition;
		
		if(nowPos.y - start > distance){
			
			// 10002 marks an upward drag and 10003 a downward one. diff is pixels normalised to a
			// 480-high screen times 0.7, so 240 px at scale 1 gives 0.35. touchTime is set only at
			// the press, so speed is averaged over the whole press and capped at ±0.7, with diff
			// recomputed from the cap.
			dir = 10002;
			diff = ((Input.mousePosition.y - start)/GlobalDefine.screenScale.y)/480*0.7f;
			speed = diff/(Time.time - touchTime);
			if(speed > 0.7f){
				speed = 0.7f;
				diff = speed * (Time.time - touchTime);
			}
			
			return true;
		}else if( start - Input.mousePosition.y > distance ){
			
			dir = 10003;
			diff = ((Input.mousePosition.y - start)/GlobalDefine.screenScale.y)/480*0.7f;
			speed = diff/(Time.time - touchTime);
			if(speed < -0.7f){
				speed = -0.7f;
				diff = speed * (Time.time - touchTime);
			}
			
			return true;
		}
		
		return false;
	}
}
