/*
 * Keeps saved progress in PlayerPrefs: init reads every key into the static fields with defaults,
 * and each setter changes its field and writes the same key at once. The per-level stars sum into
 * starCount, which the unlock checks compare with AdjustData.mapLockStar. Until init runs, the
 * fields hold their zero defaults, and the unlock checks read those zeros.
 */
using System;
using UnityEngine;

/// <summary>
/// Saved progress in PlayerPrefs: init loads it, every set writes it, so it outlives a restart.
/// </summary>
public class FileData {
	
	public static int coinCount;
	public static int starCount;			//所有关卡星星的和
	public static int garageIsNew;
	public static int loadingCount;
	public static int boundsDay;			//上次领取奖励的日子
	public static int boundsCount;			//连续领取的天数
	public static long limitStartTime;		//限时礼包开始的时间
	public static int limitIsBuy;
	
	public static bool[] motorBuy = new bool[AdjustData.MOTOR_ALL_NUMBER];
	/// <summary>
	/// The second index is the stat; the garage reads 0..3 as speed, acceleration, stability and
	/// retry.
	/// </summary>
	public static int[,] motorLevel = new int[AdjustData.MOTOR_ALL_NUMBER, AdjustData.MOTOR_ALL_NUMBER - 1];
	public static int[,] levelStar = new int[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
	
	public static void init() {
		coinCount = PlayerPrefs.GetInt("coinCount", AdjustData.START_COIN);
		garageIsNew = PlayerPrefs.GetInt("garageIsNew", 1);
		loadingCount = PlayerPrefs.GetInt("loadingCount", 0);
		boundsDay = PlayerPrefs.GetInt("boundsDay", 0);
		boundsCount = PlayerPrefs.GetInt("boundsCount", 0);
		limitIsBuy = PlayerPrefs.GetInt("limitIsBuy", 0);
		// Ticks are a long, which PlayerPrefs cannot hold as an int, so they are stored as text;
		// the first run stamps the current time.
		if(!PlayerPrefs.HasKey("limitStartTime")) {
			PlayerPrefs.SetString("limitStartTime", DateTime.Now.Ticks + "");
		}
		limitStartTime = long.Parse(PlayerPrefs.GetString("limitStartTime"));
		
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
			// Bike 0 counts as bought whatever the saved key says.
			motorBuy[i] = i == 0 || PlayerPrefs.GetInt("motorBuy" + i, 0) == 1;
			for(int j = 0; j < AdjustData.MOTOR_ALL_NUMBER - 1; j++) {
				motorLevel[i, j] = PlayerPrefs.GetInt("motorLevel" + i + "_" + j, 0);
			}
		}
		// Reset before summing, so calling init again does not count the stars twice.
		starCount = 0;
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
			for(int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++) {
				levelStar[i, j] = PlayerPrefs.GetInt("levelStar" + i + "_" + j, 0);
				starCount += levelStar[i, j];
			}
		}
	}
	
	public static void setCoinCount(int count) {
		coinCount = count;
		PlayerPrefs.SetInt("coinCount", count);
	}
	
	public static void setGarageIsNew(int value) {
		garageIsNew = value;
		PlayerPrefs.SetInt("garageIsNew", value);
	}
	
	public static void setLoadingCount() {
		loadingCount++;
		PlayerPrefs.SetInt("loadingCount", loadingCount);
	}
	
	public static void setBounds(int day, int count) {
		boundsDay = day;
		boundsCount = count;
		PlayerPrefs.SetInt("boundsDay", day);
		PlayerPrefs.SetInt("boundsCount", count);
	}
	
	public static void setLimitIsBuy() {
		limitIsBuy = 1;
		PlayerPrefs.SetInt("limitIsBuy", 1);
	}
	
	public static bool isMotorBuy(int index) {
		return motorBuy[index];
	}
	
	public static void setMotorBuy(int index) {
		motorBuy[index] = true;
		PlayerPrefs.SetInt("motorBuy" + index, 1);
	}
	
	public static void setMotorLevel(int index, int stat, int level) {
		motorLevel[index, stat] = level;
		PlayerPrefs.SetInt("motorLevel" + index + "_" + stat, level);
	}
	
	/// <summary>
	/// Keeps the best result of a level; the star total follows.
	/// </summary>
	public static void setLevelStar(int big, int small, int star) {
		// Only a better result is saved: with a best of 2, a new 1 changes nothing, and a new 3
		// saves 3 and adds 1 to starCount.
		if(star <= levelStar[big, small]) {
			return;
		}
		starCount += star - levelStar[big, small];
		levelStar[big, small] = star;
		PlayerPrefs.SetInt("levelStar" + big + "_" + small, star);
	}
	
	/// <summary>
	/// Stars a level needs: the big map's lock, +10 for small levels 5-9, +20 from 10 on.
	/// </summary>
	public static int needStar(int big, int small) {
		// With mapLockStar[big] at 30, small 12 needs 50 stars, small 7 needs 40 and small 2 needs
		// 30.
		if(small >= 10) {
			return AdjustData.mapLockStar[big] + 20;
		}
		if(small >= 5) {
			return AdjustData.mapLockStar[big] + 10;
		}
		return AdjustData.mapLockStar[big];
	}
	
	public static bool checkBigMapCanPlay(int big) {
		return starCount >= AdjustData.mapLockStar[big];
	}
	
	/// <summary>
	/// A level opens with its stars and once the one before it in the big map is finished.
	/// </summary>
	public static bool checkSmallMapCanPlay(int big, int small) {
		if(starCount < needStar(big, small)) {
			return false;
		}
		// Small level 3 also needs at least one star on level 2; level 0 needs only the stars.
		return small == 0 || levelStar[big, small - 1] > 0;
	}
}
