using UnityEngine;

/// <summary>
/// Fixed numbers of the game: map and bike counts, unlock stars and prices.
/// </summary>
public class AdjustData {
	
	public const int BIG_MAP_COUNT = 4;
	/// <summary>
	/// Levels in one big map; the tutorial is small index 15, outside the list.
	/// </summary>
	public const int SMALL_MAP_COUNT = 15;
	/// <summary>
	/// Bikes 0..4; each has MOTOR_ALL_NUMBER - 1 upgrade stats.
	/// </summary>
	public const int MOTOR_ALL_NUMBER = 5;
	public const int MOTOR_TOP_LEVEL = 3;
	
	// 开启每个大关需要的星星数
	public static int[] mapLockStar = {0, 30, 60, 90};
	
	public static string[] motorName = {"Dirt Rider", "Scrambler", "Enduro", "Trial Pro", "Monster"};
	public static int[] motorPrice = {0, 1500, 3000, 6000, 12000};
	// 升到第 n+1 级的价格
	public static int[] levelUpPrice = {200, 400, 800};
	
	public const int START_COIN = 500;
	public const int STAR_COIN = 100;		//每颗星的金币
	public static int[] boundsCoin = {100, 200, 300, 400, 500};	//连续登录奖励
	public const int LIMIT_HOURS = 48;		//限时礼包从第一次进入游戏起的时长
	public const int LIMIT_COIN = 5000;
	public static int[] storeCoin = {1000, 5000, 12000};
}
