/*
 * Draws an upgrade screen with immediate-mode GUI. It has four rows for motor speed, acceleration,
 * stability and retry count, and each row shows its GameData level as a row of icons with buttons
 * to raise or lower it. Every value is clamped to 0–3. A Play button calls
 * ApplicationLevel.LoadLevel(1), and a toggle edits GameData.isGravity. The layout is authored for
 * an 800x480 screen and scaled by factors computed once in Start.
 */
using UnityEngine;

public class LevelUpLogic : MonoBehaviour {

	public Texture level ;
	
	/// <summary>
	/// These are the ratios of the actual screen to the 800x480 layout. For example, a 1600x960
	/// screen gives 2 on both axes, which doubles every rect.
	/// </summary>
	float scaleX;
	float scaleY;
	
	void Start ()
	{
		scaleX = Screen.width/800f;
		scaleY = Screen.height/480f;
	}
	
	void OnGUI ()
	{
		float startX = 0f;
		float startY = 0f;
		GUI.Label(new Rect(20*scaleX+startX,40*scaleY+startY,70*scaleX,50*scaleY),"velocity:");
		// Draws level+1 icons 20 scaled units apart, so level 0 shows one icon and the maximum of
		// 3 shows four.
		for(int i = 0; i < GameData.motorSpeedLevel + 1; i ++){
			GUI.Label (new Rect(100*scaleX + i*20*scaleX + startX,40*scaleY + startY,20*scaleX,50*scaleY),level);
		}
		
		if(GUI.Button (new Rect(100*scaleX + 80*scaleX + startX,40*scaleY + startY,100*scaleX,40*scaleY),"levelUp")){
			if(GameData.motorSpeedLevel < 3)
			GameData.motorSpeedLevel ++;
		}
		// 4*scaleX*20 equals the 80*scaleX used by the other rows, so all levelDown buttons line
		// up in one column.
		if(GUI.Button (new Rect(100*scaleX + 150*scaleX + 4*scaleX*20 + startX,40*scaleY + startY,100*scaleX,40*scaleY),"levelDown")){
			if(GameData.motorSpeedLevel>0)
			GameData.motorSpeedLevel --;
		}
		
		
		//-----
		startX = 0;
		// Each following row sits 100 reference pixels lower.
		startY = 100*scaleY;
		GUI.Label(new Rect(20*scaleX+startX,40*scaleY+startY,70*scaleX,50*scaleY),"accelerate:");
						for(int i = 0; i < GameData.motorAccLevel + 1; i ++){
			GUI.Label (new Rect(100*scaleX + i*20*scaleX + startX,40*scaleY + startY,20*scaleX,50*scaleY),level);
		}
		
		if(GUI.Button (new Rect(100*scaleX + 80*scaleX + startX,40*scaleY + startY,100*scaleX,40*scaleY),"levelUp")){
			if(GameData.motorAccLevel < 3)
			GameData.motorAccLevel ++;
		}
		
		if(GUI.Button (new Rect(100*scaleX + 150*scaleX + 80*scaleX + startX,40*scaleY + startY,100*scaleX,40*scaleY),"levelDown")){
			if(GameData.motorAccLevel>0)
			GameData.motorAccLevel --;
		}
		
		
		//--------
		startX = 0;
		startY = 200*scaleY;
		GUI.Label(new Rect(20*scaleX+startX,40*scaleY+startY,70*scaleX,50*scaleY),"stablity:");
						for(int i = 0; i < GameData.stablityLevel+1 ; i ++){
			GUI.Label (new Rect(100*scaleX + i*20*scaleX + startX,40*scaleY + startY,20*scaleX,50*scaleY),level);
		}
		
		if(GUI.Button (new Rect(100*scaleX + 80*scaleX + startX,40*scaleY + startY,100*scaleX,40*scaleY),"levelUp")){
			if(GameData.stablityLevel < 3)
			GameData.stablityLevel ++;
		}
		
		if(GUI.Button (new Rect(100*scaleX + 150*scaleX + 80*scaleX + startX,40*scaleY + startY,100*scaleX,40*scaleY),"levelDown")){
			if(GameData.stablityLevel>0 )
			GameData.stablityLevel --;
		}
		
		
		//---------
		startX = 0;
		startY = 300*scaleY;
		GUI.Label(new Rect(20*scaleX+startX,40*scaleY+startY,70*scaleX,50*scaleY),"retryCount:");
						for(int i = 0; i < GameData.retryCountLevel + 1; i ++){
			GUI.Label (new Rect(100*scaleX + i*20*scaleX + startX,40*scaleY + startY,20*scaleX,50*scaleY),level);
		}
		
		if(GUI.Button (new Rect(100*scaleX + 80*scaleX + startX,40*scaleY + startY,100*scaleX,40*scaleY),"levelUp")){
			if(GameData.retryCountLevel < 3)
			GameData.retryCountLevel ++;
		}
		
		if(GUI.Button (new Rect(100*scaleX + 150*scaleX + 80*scaleX + startX,40*scaleY + startY,100*scaleX,40*scaleY),"levelDown")){
			if(GameData.retryCountLevel>0)
			GameData.retryCountLevel --;
		}
		
		
		
		
		// startX is 0 here, so startX*scaleX adds nothing. The button sits in the retryCount row,
		// to the right of that row's levelDown button.
		if(GUI.Button (new Rect(100*scaleX + 80*scaleX + startX*scaleX + 300*scaleX,40*scaleY + startY,100*scaleX,50*scaleY),"Play")){
			ApplicationLevel.LoadLevel(1);
		}
		
		 // The toggle's return value is written straight back on each OnGUI call, so
		 // GameData.isGravity follows the checkbox. Its rect sits 100 reference pixels above the
		 // Play button.
		 GameData.isGravity = GUI.Toggle(new Rect(100*scaleX + 80*scaleX + startX + 300*scaleX,40*scaleY + startY-100*scaleY,120*scaleX,100*scaleY),
			GameData.isGravity,"isUseGravity");
			 
	}
}
