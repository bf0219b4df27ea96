using UnityEngine;

/// <summary>
/// The level's three missions: finish; finish within missionTime seconds; crash at most
/// missionDie times. Race time and crashes carry over when a crash restarts from a checkpoint.
/// </summary>
public class CT_Mission : MonoBehaviour {
	
	public Controler controler;
	
	public string[] missionDestribe = new string[3];
	
	public float missionTime;
	public int missionDie = 3;
	
	public static float raceTime;
	public static int dieCount;
	public static bool isGoOn;		//摔车后从检查点继续
	
	public void init() {
		if(!isGoOn) {
			raceTime = 0;
			dieCount = 0;
		}
		isGoOn = false;
		setMission();
	}
	
	/// <summary>
	/// For GameData.smallMapIndex: 60 s for the first level of a map, 10 s more each next one.
	/// </summary>
	public void setMission() {
		missionTime = 60 + 10 * (GameData.smallMapIndex % 5);
		missionDestribe[0] = "Finish the level";
		missionDestribe[1] = "Finish within " + missionTime + " seconds";
		missionDestribe[2] = "Crash no more than " + missionDie + " times";
	}
	
	/// <summary>
	/// Writes what is done so far into ct_pause.completeSituation.
	/// </summary>
	public void check(bool isFinish) {
		int[] done = controler.ct_pause.completeSituation;
		done[0] = isFinish ? 1 : 0;
		done[1] = raceTime <= missionTime ? 1 : 0;
		done[2] = dieCount <= missionDie ? 1 : 0;
	}
	
	void Update() {
		if(GameData.isStart && !GameData.isFail && !GameData.isOver) {
			raceTime += Time.deltaTime;
		}
	}
}
