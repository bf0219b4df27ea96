using UnityEngine;

/// <summary>
/// Start of the race scene: builds the bike, rider and map through the CT_ parts, then runs the
/// countdown (StartLight stages 3, 2, 1, 0 a second apart) and sets the race going.
/// </summary>
public class Controler : MonoBehaviour {
	
	public CT_Game ct_game;
	public CT_Motor ct_motor;
	public CT_Biker ct_biker;
	public CT_Pause ct_pause;
	public CT_Mission ct_mission;
	
	public TeachUI teachUI;
	public ResultClickUI resultClickUI;
	public ResultDisplayUI resultDisplayUI;
	public DieClickUI dieClickUI;
	public PauseClickUI pauseDisplayUI;
	public LoadingUI loadingUI;
	public SettingClickUI settingClickUI;		//第一次进设置时由 PauseClickUI.loadSetting 加载
	
	public Audio myAudio;
	
	public StartLight startLight;
	
	int countDown = 3;
	
	/// <summary>
	/// The bike is built before the map, since the see-saw buckets read its mass.
	/// </summary>
	void Start () {
		// 存档：比赛也可以不经菜单直接开始，结算要在已有的进度上累加
		FileData.init();
		
		// 新的一局
		GameData.isStart = false;
		GameData.isFail = false;
		GameData.isOver = false;
		GameData.isInSea = false;
		
		ct_mission.init();
		ct_motor.init();
		ct_biker.init();
		ct_game.init();
		ct_pause.init();
		teachUI.init();
		resultDisplayUI.init();
		
		// init 显示倒计时第 3 阶段（并开始引擎轰鸣），之后每秒一阶段
		startLight.init();
		Invoke("countDownNext", 1f);
	}
	
	public void countDownNext() {
		countDown--;
		startLight.lightUp(countDown);
		if(countDown > 0) {
			Invoke("countDownNext", 1f);
		}
		else {
			GameData.isStart = true;
			ct_motor.myMotor.startRotate();
		}
	}
}
