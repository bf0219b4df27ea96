/*
 * Tests of the tool scenes and the loading scene, run through Game with taps at screen points or
 * on named objects. The levelup screen sets the bike levels and the control before play. The clip
 * parser collects pose data over time. The list scene's press animations respond to taps and
 * drags. The loading scene clears the menu before reloading it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolScreenTests {
	
	[Fact]
	public void upgradeScreenStepsLevelsWithinBoundsTogglesGravityAndPlayLoadsTheRace() {
		Game.start("levelup");
		// Four taps raise the speed level but it stops at 3; four taps at (380, 60) bring it down
		// and it stops at 0.
		Game.run("clickat 230 60", "clickat 230 60", "clickat 230 60", "clickat 230 60");
		Assert.Equal(3, GameData.motorSpeedLevel);
		Game.run("clickat 380 60", "clickat 380 60", "clickat 380 60", "clickat 380 60");
		Assert.Equal(0, GameData.motorSpeedLevel);
		Game.run("clickat 230 360");
		Assert.Equal(1, GameData.retryCountLevel);
		Game.run("clickat 540 290");
		Assert.True(GameData.isGravity);
		Game.run("clickat 530 365", "wait 0.1");
		// Play loads scene index 1.
		Assert.Equal(1, Application.loadedLevel);
	}
	
	[Fact]
	public void clipParserPlaysTheFivePosesInTurnAndKeepsEachPosesJoints() {
		Game.start("clips");
		ParseClipData parser = Game.the<ParseClipData>();
		Assert.NotNull(parser.normalData);
		Assert.Null(parser.poseData[4]);
		// Five seconds cover all five poses, and each pose's data starts with Hips at the origin.
		Game.run("wait 5");
		Assert.All(parser.poseData, data => Assert.StartsWith("Hips:0,0,0,", data));
		Assert.Contains(Host.log, line => line.StartsWith("ground_forerake Hips:"));
	}
	
	[Fact]
	public void scrollingListGivesPressFeedbackButNoneWhileDragging() {
		Game.start("list");
		Player.click("list2");
		// A tap plays the unpress animation, and a drag plays no press animation on the list
		// items.
		Assert.True(Player.find("list2").animation.IsPlaying(BaseUILogic.cubeUnPressAnimationStr));
		Player.drag("listparent", 300, 0);
		Assert.False(Player.find("list0").animation.isPlaying);
		Assert.False(Player.find("list1").animation.isPlaying);
	}
	
	[Fact]
	public void loadingSceneFreesTheLastSceneAndLoadsTheOneAskedFor() {
		Game.start("menu", Game.bonusTaken());
		Game.run("click career", "wait 0.5", "click level_0_0", "click exitPic");
		Assert.Equal(ApplicationLevel.LOADING, Application.loadedLevel);
		// While LOADING is shown the menu is freed. It then reloads and opens the level select
		// once the launch wait has passed.
		Assert.Null(Game.the<MainUI>());
		Game.run("wait 0.1");
		Assert.Equal(ApplicationLevel.MENU, Application.loadedLevel);
		Game.run("wait " + (Platform.launchWaitTime + 0.1f));
		Assert.True(Game.the<MainUI>().chooseLevelDisplay.isDisplay);
	}
}
