/*
 * Base for list buttons that can be dragged: start holds the press position and distance the drag
 * threshold, both filled by subclasses.
 */
using UnityEngine;

public abstract class ListButton : BaseButton {
	
	public float start;
	public float distance;	
	
	//-------------------
	public abstract void getDistance();
	
	public abstract bool checkIsDrag();
}
