using UnityEngine;

/// <summary>
/// The race's map side: hands the map's triggers what they need, keeps the restart point and ends
/// the race with its results.
/// </summary>
public class CT_Game : MonoBehaviour {
	
	public Controler controler;
	
	public GameScene scene;
	
	public void init() {
		foreach(BaseTrigger trigger in scene.GetComponentsInChildren<BaseTrigger>()) {
			trigger.ct_game = this;
			CheckPointTrigger checkPoint = trigger as CheckPointTrigger;
			if(checkPoint != null) {
				checkPoint.displayObj.GetComponent<TrafficLght>().init();
			}
		}
		foreach(TriggerBucket bucket in scene.GetComponentsInChildren<TriggerBucket>()) {
			bucket.buildTrigger(controler, bucket.gameObject.name);
		}
		foreach(DieTrigger dieTrigger in scene.GetComponentsInChildren<DieTrigger>()) {
			dieTrigger.ct_biker = controler.ct_biker;
		}
		foreach(SeaTrigger seaTrigger in scene.GetComponentsInChildren<SeaTrigger>()) {
			seaTrigger.controler = controler;
		}
		foreach(Fan fan in scene.GetComponentsInChildren<Fan>()) {
			fan.controler = controler;
		}
	}
	
	/// <summary>
	/// A crash restarts the race here.
	/// </summary>
	public void reachCheckPoint(Transform checkPointTransform) {
		GamingStorageData.checkPointStartPosition = checkPointTransform.position;
	}
	
	/// <summary>
	/// One star per mission done (finishing is the first), STAR_COIN coins a star. The tutorial
	/// (small index 15) is not a saved level.
	/// </summary>
	public void gameEnd() {
		GameData.isOver = true;
		
		controler.ct_mission.check(true);
		int star = 0;
		for(int i = 0; i < 3; i++) {
			star += controler.ct_pause.completeSituation[i];
		}
		int coin = star * AdjustData.STAR_COIN;
		
		if(!GameData.isTeach) {
			FileData.setLevelStar(GameData.bigMapIndex, GameData.smallMapIndex, star);
			FileData.setCoinCount(FileData.coinCount + coin);
		}
		
		controler.resultDisplayUI.display(star, coin);
	}
}
