/*
 * Drives the results screen through a fixed sequence. init loads and hides the top bar and all
 * panels. display fills the five account rows and reveals them one every 0.3 s. jumpToLast then
 * swaps to the last panel and, after a three-star race outside the tutorial, the rate prompt. Each
 * step writes controler.resultClickUI.resultState so the tap handler knows which panel is up, and
 * skipAccountListDisplay cuts the row reveal short. missionDisplay lists the coming missions and
 * starts loading the race.
 */
using UnityEngine;

/// <summary>
/// Results screen: the account list (missions, stars, coins) row by row, then the last panel
/// with next, retry and menu. ResultClickUI takes the taps; resultState says what is shown.
/// </summary>
public class ResultDisplayUI : MonoBehaviour {
	
	public Controler controler;
	
	public CommonClickUI commonClickUI;
	
	public GameObject accountObj;		//结算列表面板：accountListPic, accountNextButtonGui, accountParent
	public GameObject accountParent;	//列表各行的父物体，可上下拖动
	public AccountUnit[] accountUnit;	//0..2 任务, 3 星星, 4 金币
	public float minAccountPosition;
	public float maxAccountPosition;
	public float allowOverstep;
	
	public GameObject lastObj;			//最后的面板：next, retry, menu
	public GameObject rateObj;			//评分提示：rateYes, rateNo
	
	public GUIText tipsText;
	public GUITexture tipsPic;			//点击关闭提示 (sign 35)
	public ClickButton tipsButton;
	
	public GUIText missionText;
	
	public bool isNext;
	public int mustStarCount;
	
	int accountIndex;
	bool isRate;
	
	/// <summary>
	/// The top bar is loaded here, since ResultClickUI reads its isPurchase on every touch.
	/// </summary>
	public void init() {
		GameObject obj = Func.resourceLoad("GUI/Common/Common");
		obj = Instantiate(obj) as GameObject;
		commonClickUI = obj.GetComponent<CommonClickUI>();
		commonClickUI.setSign(41);
		commonClickUI.controler = controler;
		commonClickUI.init();
		// The top bar stays inactive until display turns it back on.
		obj.SetActiveRecursively(false);
		
		tipsButton = tipsPic.gameObject.AddComponent<ClickButton>();
		tipsButton.sign = 35;
		// The tips close button gets its setup from resultClickUI rather than from this class.
		controler.resultClickUI.commonButtonSet(tipsButton);
		
		accountObj.SetActiveRecursively(false);
		lastObj.SetActiveRecursively(false);
		rateObj.SetActiveRecursively(false);
		tipsText.gameObject.active = false;
		tipsPic.gameObject.active = false;
		missionText.gameObject.active = false;
	}
	
	public void display(int star, int coin) {
		for(int i = 0; i < 3; i++) {
			accountUnit[i].destribe.text = controler.ct_mission.missionDestribe[i];
			// A completeSituation of 1 shows Complete; any other value shows Incomplete.
			accountUnit[i].text.text = controler.ct_pause.completeSituation[i] == 1 ? "Complete" : "Incomplete";
		}
		accountUnit[3].destribe.text = "Stars";
		accountUnit[3].text.text = star + "";
		accountUnit[4].destribe.text = "Coins";
		accountUnit[4].text.text = "+" + coin;
		
		// In the tutorial, next is always allowed; otherwise the following small map of the same
		// big map must be playable.
		isNext = GameData.isTeach || FileData.checkSmallMapCanPlay(GameData.bigMapIndex, GameData.smallMapIndex + 1);
		mustStarCount = FileData.needStar(GameData.bigMapIndex, GameData.smallMapIndex + 1);
		// 三颗星时请玩家评分
		isRate = star == 3 && !GameData.isTeach;
		
		commonClickUI.gameObject.SetActiveRecursively(true);
		commonClickUI.display();
		
		accountObj.SetActiveRecursively(true);
		// Every row is hidden first so that displayNextAccount can reveal them in order.
		foreach(AccountUnit unit in accountUnit) {
			unit.gameObject.SetActiveRecursively(false);
		}
		accountIndex = 0;
		controler.resultClickUI.resultState = ResultClickUI.STATE.accountListDisplaying;
		// The first row appears after 0.3 s; with a five-row array the last one shows at 1.5 s and
		// the state becomes accountListShow.
		Invoke("displayNextAccount", 0.3f);
	}
	
	public void displayNextAccount() {
		// This is reached only through the Invoke chain that display starts with accountIndex at
		// 0, so the index stays below the array length.
		accountUnit[accountIndex].gameObject.SetActiveRecursively(true);
		accountIndex++;
		if(accountIndex < accountUnit.Length) {
			Invoke("displayNextAccount", 0.3f);
		}
		else {
			controler.resultClickUI.resultState = ResultClickUI.STATE.accountListShow;
		}
	}
	
	public void skipAccountListDisplay() {
		// Without this cancel, a queued reveal would still run later and could set the state back
		// to accountListShow after jumpToLast had moved on.
		CancelInvoke("displayNextAccount");
		foreach(AccountUnit unit in accountUnit) {
			unit.gameObject.SetActiveRecursively(true);
		}
		controler.resultClickUI.resultState = ResultClickUI.STATE.accountListShow;
	}
	
	public void jumpToLast() {
		accountObj.SetActiveRecursively(false);
		lastObj.SetActiveRecursively(true);
		controler.resultClickUI.resultState = ResultClickUI.STATE.lastUIShow;
		Platform.showFeatureView(1);
		// The rate prompt overrides the lastUIShow state that was just set, so taps go to the
		// prompt first.
		if(isRate) {
			rateObj.SetActiveRecursively(true);
			controler.resultClickUI.resultState = ResultClickUI.STATE.rate;
		}
	}
	
	public void unDisplayRate() {
		// Clearing isRate keeps a later jumpToLast from showing the prompt again.
		isRate = false;
		rateObj.SetActiveRecursively(false);
		controler.resultClickUI.resultState = ResultClickUI.STATE.lastUIShow;
	}
	
	public void displayTips(string s) {
		tipsText.text = s;
		tipsText.gameObject.active = true;
		tipsPic.gameObject.active = true;
		controler.resultClickUI.resultState = ResultClickUI.STATE.tips;
	}
	
	public void unDisplayTips() {
		tipsText.gameObject.active = false;
		tipsPic.gameObject.active = false;
		// Closing tips always returns to lastUIShow, whatever state was active before them.
		controler.resultClickUI.resultState = ResultClickUI.STATE.lastUIShow;
	}
	
	/// <summary>
	/// Before the next race (next or retry): shows that level's missions from mission i on while
	/// the race loads.
	/// </summary>
	public void missionDisplay(int i) {
		controler.resultClickUI.resultState = ResultClickUI.STATE.wait;
		lastObj.SetActiveRecursively(false);
		
		// setMission refreshes missionDestribe for the coming race before the list is built.
		controler.ct_mission.setMission();
		missionText.text = "";
		// The list starts at mission i, so i = 1 lists missions 1 and 2, and an i of 3 or more
		// leaves the text empty.
		for(; i < 3; i++) {
			missionText.text += controler.ct_mission.missionDestribe[i] + "\n";
		}
		missionText.gameObject.active = true;
		
		// Mode 2 sets the race as the next level and loads the loading scene.
		controler.loadingUI.displayLoading(2);
	}
}
