using UnityEngine;

/// <summary>
/// Escape pauses the race and opens the pause menu; after too many crashes on the level the race
/// opens paused with the skip dialog.
/// </summary>
public class CT_Pause : MonoBehaviour {
	
	public Controler controler;
	
	public bool isInSetting = false;
	public bool isPause = false;
	
	public int[] completeSituation = new int[3];	//目前各任务 0 未完成 1 完成
	
	/// <summary>
	/// allObj is the pause screen's root, skipObj one of its children.
	/// </summary>
	public void init() {
		controler.pauseDisplayUI.allObj.SetActiveRecursively(false);
		
		// 本关摔车超过允许的重试次数，提示跳过本关
		if(CT_Mission.dieCount > 3 + GameData.retryCountLevel) {
			isPause = true;
			Time.timeScale = 0;
			controler.pauseDisplayUI.skipObj.SetActiveRecursively(true);
		}
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape) && GameData.isStart && !GameData.isFail && !GameData.isOver
				&& !isPause && !isInSetting) {
			isPause = true;
			Time.timeScale = 0;
			controler.ct_mission.check(false);
			controler.pauseDisplayUI.displayUI(false);
		}
	}
	
	/// <summary>
	/// Time runs again before the menu hides, since its hiding waits on an Invoke.
	/// </summary>
	public void resume() {
		resumeState();
		controler.pauseDisplayUI.unDisplayUI(false);
	}
	
	public void resumeState() {
		isPause = false;
		Time.timeScale = 1;
	}
	
	public void skipResume() {
		controler.pauseDisplayUI.skipObj.SetActiveRecursively(false);
		resumeState();
	}
}
