/*
 * Shows or hides a level tile's contents depending on whether its GUITexture lies on screen,
 * checked only while GameData.isListUse is set.
 */
using UnityEngine;

public class SmallLevelCheckAppear : MonoBehaviour {

    public SmallLevelUnit unit =null;
    public bool isGetRect = false;
    public Rect rect;

    void Update (){
        if (!GameData.isListUse)
        {
            return;
        }
        
        if(!isGetRect){
			isGetRect = true;
			rect = guiTexture.GetScreenRect();
		}
		
		// The rect width is in pixels and the position in viewport units. For example, width 200
		// on an 800-wide screen is 0.25, so at x=1.2 the left edge is at 1.075 and the tile is
		// hidden.
		if(gameObject.transform.position.x - rect.width/2f/Screen.width > 1f
			|| gameObject.transform.position.x + rect.width/2f/Screen.width < 0f){
			
			if(unit.allObj.gameObject.active )
			unit.allObj.SetActiveRecursively(false);
			
		}else {
			if(!unit.allObj.gameObject.active )
			unit.allObj.SetActiveRecursively(true);
		}

    }
}
