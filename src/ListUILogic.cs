/*
 * Sets up a list of five buttons under parent and keeps their press animations from playing while
 * the list is being dragged. Buttons are found by lowercase name and given signs. A drag on the
 * list container sets isDrag, which stays raised until that container reports a leave.
 */
using UnityEngine;

public class ListUILogic : BaseUILogic  {

	const int COUNT = 5;
	const string BASE_NAME = "list";
	
	public GameObject parent;
	public ClickButton[] clickButton =new ClickButton [COUNT];
	public ListButtonAcross listParent;
	bool isDrag = false;
	
	void Start () {
		init();
	}
	
	public override void findTransform ()
	{
		
		// GetComponentsInChildren also returns parent's own Transform. Names list0–list4 get a
		// ClickButton with sign -1-i (list0 → -1, list4 → -5), and listparent gets a
		// ListButtonAcross with sign 20.
		foreach(Transform t in parent.GetComponentsInChildren<Transform>())
		{
			for(int i = 0;i < COUNT;i ++)
			{
				if(t.name.ToLower().Equals(BASE_NAME+i))
				{
					clickButton[i] = t.gameObject.AddComponent<ClickButton>();
					clickButton[i].sign = -1 - i;
					commonButtonSet(clickButton[i]);
					
				}
			}
			
			if(t.name.ToLower().Equals("listparent"))
			{
				listParent = t.gameObject.AddComponent<ListButtonAcross>();
				listParent.sign = 20;
				commonButtonSet(listParent);
			}
		}
	}
	
	public void commonButtonSet (BaseButton baseButton)
	{
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	

	
	public override void commonLeaveButton (BaseButton obj)
	{
		
		
		if(checkIsClickButton(obj) && !isDrag){
			
			{
				obj.gameObject.animation.Play(obj.unPressAnimationStr);
			}
		}
		
		if(checkIsListButton(obj)){
			isDrag = false;
		}
	}

	public override bool commonTouchButton (BaseButton obj)
	{

		if(checkIsClickButton(obj) && !isDrag && !obj.gameObject.animation.IsPlaying(obj.pressAnimationStr)){
					obj.gameObject.animation.Play(obj.pressAnimationStr);
		}
		
		
		return true;
	}

	public override void commonTapButton (BaseButton obj)
	{
		
		if(checkIsClickButton(obj) && !isDrag){
		
		}
	}
	public override void commonDragButton (BaseButton obj)
	{

		// Both directions set the same flag, so any drag on the list suppresses the click buttons'
		// animations.
		if(checkIsListButton(obj)){
			if(obj.dir == ListButtonAcross.UP){
				isDrag = true;
			}else{
				isDrag = true;
			}
		}
		
		
	}

	
}
