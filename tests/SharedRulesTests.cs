/*
 * Checks the static progress rules in FileData and Func by calling them directly. Booting the
 * levelup scene only supplies a fresh save, and FileData.init reads it back from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class SharedRulesTests {
	
	[Fact]
	public void unlockRuleNeedsTheBigMapsStarsTenMoreFromLevelFiveTwentyFromTenAndTheLevelBefore() {
		Game.boot("levelup", "levelStar0_0=3", "levelStar0_4=3", "levelStar0_9=3", "levelStar1_0=3",
				"levelStar2_0=3", "levelStar2_1=3", "levelStar2_2=3", "levelStar2_3=3", "levelStar2_4=2", "levelStar2_5=3");
		FileData.init();
		// The saved stars add up to 4 × 3 + 5 × 3 + 2 = 29.
		Assert.Equal(29, FileData.starCount);
		Assert.True(FileData.checkSmallMapCanPlay(0, 0));
		Assert.True(FileData.checkSmallMapCanPlay(0, 1));
		// Level 0_2 is locked because 0_1 has no stars, while 0_5 and 0_10 follow starred levels.
		Assert.False(FileData.checkSmallMapCanPlay(0, 2));
		Assert.True(FileData.checkSmallMapCanPlay(0, 5));
		Assert.True(FileData.checkSmallMapCanPlay(0, 10));
		// With 29 stars big map 1 stays locked, one short of the 30 that needStar gives for its
		// level 4.
		Assert.False(FileData.checkBigMapCanPlay(1));
		Assert.False(FileData.checkSmallMapCanPlay(1, 1));
		// Level 7 needs 10 more than level 4, and level 12 needs 20 more.
		Assert.Equal(40, FileData.needStar(1, 7));
		Assert.Equal(50, FileData.needStar(1, 12));
		Assert.Equal(30, FileData.needStar(1, 4));
	}
	
	[Fact]
	public void progressIsSavedKeepsEachLevelsBestAndLoadsAgainAfterARestart() {
		Game.boot("levelup", "levelStar0_0=2");
		FileData.init();
		// Saving 1 over a saved 2 keeps 2; saving 3 then raises it. 3 + 2 = 5 stars after the
		// restart.
		FileData.setLevelStar(0, 0, 1);
		FileData.setLevelStar(0, 0, 3);
		FileData.setLevelStar(0, 1, 2);
		FileData.setMotorBuy(3);
		FileData.setMotorLevel(3, 2, 1);
		FileData.setCoinCount(42);
		Game.restart("levelup");
		FileData.init();
		Assert.Equal(5, FileData.starCount);
		Assert.Equal(3, FileData.levelStar[0, 0]);
		Assert.True(FileData.isMotorBuy(3));
		Assert.False(FileData.isMotorBuy(2));
		// Bike 0 counts as bought without ever being saved.
		Assert.True(FileData.isMotorBuy(0));
		Assert.Equal(1, FileData.motorLevel[3, 2]);
		Assert.Equal(42, FileData.coinCount);
	}
	
	[Fact]
	public void parseStrReadsNumbersAndGivesMinusOneForText() {
		Assert.Equal(2700f, Func.parseStr("2700"));
		Assert.Equal(2.5f, Func.parseStr("2.5"));
		Assert.Equal(-1f, Func.parseStr("x"));
		Assert.Equal(-1f, Func.parseStr(""));
	}
	
	[Fact]
	public void parseCurveTakes240SamplesFromStartToEnd() {
		// Sample i is taken at time i / 239, so sample 120 is 2 + 2 × 120 / 239.
		float[] samples = Func.parseCurve(AnimationCurve.Linear(0, 2, 1, 4));
		Assert.Equal(240, samples.Length);
		Assert.Equal(2f, samples[0]);
		Assert.Equal(4f, samples[239], 4);
		Assert.Equal(2f + 2f * 120 / 239, samples[120], 4);
	}
	
	[Fact]
	public void levelsPlayFiveToAMapAndTheNextLevelReplaysTheSceneOnlyOnTheSameMap() {
		GameData.bigMapIndex = 1;
		// Level 14 lies in the third group of five, so its map is two past the one for level 0.
		Assert.Equal(3, Func.getMapIndex(1, 0));
		Assert.Equal(5, Func.getMapIndex(1, 14));
		Assert.Equal(0, Func.getMapIndex(0, AdjustData.SMALL_MAP_COUNT));
		Assert.Equal(1, Func.compareMap(3, 4));
		Assert.Equal(0, Func.compareMap(4, 5));
	}
}
