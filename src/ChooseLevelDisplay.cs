using UnityEngine;

/// <summary>
/// Level select screen: shows the list of ChooseLevelList with each level's lock state and stars,
/// its own top bar, and the page decorations of the big map on show.
/// </summary>
public class ChooseLevelDisplay : MonoBehaviour {
	
	public MainUI mainUI;
	public ChooseLevelList chooseLevelList;
	
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	public GameObject right;		//选关界面，登场动画 RightAppear 播放时不能点击
	public GUIText titleText;		//大关标题
	
	public bool isDisplay = false;
	public int desert = 0;			//背景图的标记：显示的大关
	
	/// <summary>
	/// Once at menu init: builds the list's buttons and hides the screen.
	/// </summary>
	public void baseLevelDisplay(){
		chooseLevelList.init();
		isDisplay = false;
		right.SetActiveRecursively(false);
	}
	
	public void getCommonUI(){
		
		if(commonClickObj == null){
			commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
			commonClickObj = Instantiate(commonClickObj) as GameObject;
			commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
			commonClickUI.init();
			commonClickUI.setSign(44);
			commonClickUI.chooseLevelDisplay = this;
		}
		commonClickObj.SetActiveRecursively(true);
		commonClickUI.display();
	}
	
	public void displayLevel(){
		isDisplay = true;
		GameData.isListUse = true;
		right.SetActiveRecursively(true);
		right.animation.Play("RightAppear");
		getCommonUI();
		
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++){
			for(int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++){
				if(checkIsLevelIsOk(i, j)){
					displaySmallLevel(i, j);
				}
			}
		}
		chooseLevelList.reset(GameData.bigMapIndex);
		baseListDisplay(GameData.bigMapIndex);
	}
	
	/// <summary>
	/// Locked, reached (playable, no star yet) or done; stars got from the saved best.
	/// </summary>
	public void displaySmallLevel(int i, int j){
		SmallLevelUnit unit = getUnit(i, j);
		int starCount = FileData.levelStar[i, j];
		
		if(!FileData.checkSmallMapCanPlay(i, j)){
			unit.backgroundMesh.renderer.material = unit.lockBackgroundMaterial;
		}else if(starCount == 0){
			unit.backgroundMesh.renderer.material = unit.reachBackgroundMaterial;
		}else{
			unit.backgroundMesh.renderer.material = unit.unLockBackgroundMaterial;
		}
		unit.number.text = (j + 1) + "";
		
		for(int k = 0; k < 3; k++){
			if(k < starCount){
				unit.star[k].renderer.material = unit.getStarMaterial;
			}else{
				unit.star[k].renderer.material = unit.unGetStarMaterial;
			}
		}
	}
	
	public void unDisplayLevel(){
		isDisplay = false;
		GameData.isListUse = false;
		right.SetActiveRecursively(false);
		commonClickObj.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Page decorations of big map big: its title, and no arrow past either end.
	/// </summary>
	public void baseListDisplay(int big){
		desert = big;
		titleText.text = "World " + (big + 1);
		chooseLevelList.beforeIndexListPic.gameObject.active = big > 0;
		chooseLevelList.nextIndexListPic.gameObject.active = big < AdjustData.BIG_MAP_COUNT - 1;
	}
	
	// A level has a unit (a child smalllevel_i_j of the list) only if the list found one.
	public bool checkIsLevelIsOk(int i, int j){
		return chooseLevelList.clickButton[i, j] != null;
	}
	
	public SmallLevelUnit getUnit(int i, int j){
		return chooseLevelList.clickButton[i, j].GetComponent<SmallLevelCheckAppear>().unit;
	}
	
	public void reflectFollow(){
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++){
			for(int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++){
				if(checkIsLevelIsOk(i, j)){
					SmallLevelUnit unit = getUnit(i, j);
					unit.backgroundMeshReflect.follow(unit.backgroundMesh.transform);
					for(int k = 0; k < 3; k++){
						unit.starReflect[k].follow(unit.star[k].transform);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// A playable level goes to the garage on the way to the race.
	/// </summary>
	public void toTask(){
		unDisplayLevel();
		mainUI.garageDisplayUi.displayGarage(1);
	}
}
