using UnityEngine;

/// <summary>
/// Game state shared by the scenes of one run: the race's choices and flags. Nothing here is saved.
/// </summary>
public class GameData {
	
	// 当前摩托车的四项升级等级 0..3
	public static int motorSpeedLevel = 0;
	public static int motorAccLevel = 0;
	public static int stablityLevel = 0;
	public static int retryCountLevel = 0;
	
	public static int motorIndex = 0;
	public static int bigMapIndex = 0;
	public static int smallMapIndex = 0;
	
	public static bool isGravity = false;		//重力感应操作
	public static bool isStart = false;			//倒计时结束，比赛开始
	public static bool isFail = false;			//摔车
	public static bool isOver = false;			//到达终点
	public static bool isTeach = false;			//教学关
	public static bool isInSea = false;
	public static bool isHeavyObj = false;
	
	// 回到菜单场景时要打开的界面
	public static bool isToGarage = false;
	public static bool isToLevel = false;
	public static bool isToLimit = false;
	
	public static bool isPlay = false;
	public static bool isFirstLoading = false;
	public static bool isAllScreen = false;
	public static bool isListUse = false;
	
	/// <summary>
	/// 0 loads the level from its start, 1 plays the same map again.
	/// </summary>
	public static int isRestartScene = 0;
}
