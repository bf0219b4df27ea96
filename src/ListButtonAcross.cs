using UnityEngine;

/// <summary>
/// Horizontal swipe handled with the mouse only.
/// </summary>
public class ListButtonAcross : ListButton {
	
	// dir of a rightward and a leftward drag; a faster drag than RESUME_MAX_SPEED turns the page
	public const int UP = 10000;
	public const int DOWN = 10001;
	public const float RESUME_MAX_SPEED = 0.5f;


	void Start () {
		getDistance();
	}
	
	void Update () {
		
		// Input is ignored once the game is failed or over.
		if(GameData.isFail || GameData.isOver)	return;		//不在游戏中，不响应点击
		
		if(inArea(Input.mousePosition, gameObject)){
			
				if(Input.GetMouseButtonDown(0)){
					start = Input.mousePosition.x;
					newState = ButtonState.TOUCH;
					touchTime = Time.time;
				}
				
				if(Input.GetMouseButton(0) && checkIsDrag()){
					newState = ButtonState.DRAG;
					// The anchor moves after each drag step, so diff measures movement since the
					// last step, not since the press.
					start = Input.mousePosition.x;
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
		// Threshold of 10 units scaled by screen width, e.g. screenScale.x 1.5 gives 15 pixels.
		distance = ( GlobalDefine.screenScale.x ) *10;
	}
	
	public override bool checkIsDrag(){
		
		Vector3 nowPos = Input.mousePosition;
		
		// dir UP means rightward and DOWN leftward. diff is pixels normalised to an 800-wide
		// screen times 0.7, so 400 px at scale 1 gives 0.35.
		if(nowPos.x - start > distance){
			
			dir = UP;
			diff = ((Input.mousePosition.x - start)/GlobalDefine.screenScale.x)/800*0.7f;
			// Speed uses time since the press, not since the last step, and is clamped to ±0.7
			// with diff recomputed to match.
			speed = diff/(Time.time - touchTime);
			if(speed > 0.7f){
				speed = 0.7f;
				diff = speed * (Time.time - touchTime);
			}
			
			return true;
		}else if( start - Input.mousePosition.x > distance ){
			
			dir = DOWN;
			diff = ((Input.mousePosition.x - start)/GlobalDefine.screenScale.x)/800*0.7f;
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
