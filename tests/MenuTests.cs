/*
 * Xunit tests of the menu scene. Each test boots a fresh run with chosen save entries, feeds
 * scripted input lines such as "click", "wait", "drag" and "key" through Game.run, then checks the
 * screen text, the host log of platform and sound calls, saved PlayerPrefs and static game state.
 * Most tests put Game.bonusTaken() in the save so the daily bonus does not cover the main screen;
 * the bonus test leaves it out so the bonus appears. Static state is put back by Game's reset
 * before each boot, and the assembly attribute stops tests from running in parallel, so tests
 * never share a run.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests {
	
	/// <summary>
	/// The assertions read this text as "name: value" for shown texts and "[name]" for tappable
	/// items.
	/// </summary>
	static string screen() {
		return Host.ScreenText();
	}
	
	[Fact]
	public void startupShowsSavedProgressRunsTheStartupStepsAndIgnoresEarlyTaps() {
		// Uses boot rather than start, so the launch wait is not played yet. The saved stars 2 + 1
		// across two levels should show as a starText of 3.
		Game.boot("menu", Game.bonusTaken(), "coinCount=1234", "levelStar0_0=2", "levelStar0_1=1");
		// The career tap comes only 0.1 s after the launch wait, and the level select is expected
		// to stay closed.
		Game.run("wait " + Platform.launchWaitTime, "wait 0.1", "click career");
		MainUI main = Game.the<MainUI>();
		Assert.False(main.chooseLevelDisplay.isDisplay);
		// One more second lets the startup finish: the coins and the star total are drawn, and the
		// three platform calls are logged.
		Game.run("wait 1");
		Assert.Contains("coinText: 1234", screen());
		Assert.Contains("starText: 3", screen());
		Assert.Contains("platform: hideFakeLoading", Host.log);
		Assert.Contains("platform: firstScreenShowView", Host.log);
		Assert.Contains("platform: joySend", Host.log);
		// After that second, the same tap does open the level select.
		Game.run("click career");
		Assert.True(main.chooseLevelDisplay.isDisplay);
	}
	
	[Fact]
	public void quickStartPlaysTheTutorialThroughTheLoadingScene() {
		Game.start("menu", Game.bonusTaken());
		Game.run("click quickStart");
		// Quick start goes through the LOADING scene. One 0.1 s step later the race is loaded with
		// the tutorial flag set and map indices 0 and 15.
		Assert.Equal(ApplicationLevel.LOADING, Application.loadedLevel);
		Game.run("wait 0.1");
		Assert.Equal(ApplicationLevel.RACE, Application.loadedLevel);
		Assert.True(GameData.isTeach);
		Assert.Equal(0, GameData.bigMapIndex);
		Assert.Equal(15, GameData.smallMapIndex);
	}
	
	[Fact]
	public void levelSelectPagesWithinBoundsLocksLevelsAndLeadsThroughTheGarage() {
		Game.start("menu", Game.bonusTaken(), "levelStar0_0=3");
		ChooseLevelList list = Game.the<ChooseLevelList>();
		// Dragging right on the first page must not move below page 0.
		Game.run("click career", "wait 0.5", "drag listBackgroundPic 300 0", "wait 1");
		Assert.Equal(0, list.bigLevelIndex);
		Game.run("click nextIndexListPic", "wait 1");
		Assert.Equal(1, list.bigLevelIndex);
		// Page 1 shifts the list parent to x = -1.
		Assert.Equal(-1f, list.listParent.transform.position.x, 3);
		Game.run("click level_1_0");
		// This level needs 30 stars, and the one saved level holds 3, so 30 - 3 = 27 are left.
		Assert.Contains("tipsText: Collect 30 stars to unlock. (27 left)", screen());
		// Dragging right from page 1 goes back to page 0 and its x of 0.
		Game.run("wait 2", "drag listBackgroundPic 300 0", "wait 1");
		Assert.Equal(0, list.bigLevelIndex);
		Assert.Equal(0f, list.listParent.transform.position.x, 3);
		// Level 0_1 is open because level 0_0 has stars. Picking it records small map 1 and opens
		// the garage before the race.
		Game.run("click level_0_1");
		Assert.Equal(1, GameData.smallMapIndex);
		GarageDisplayUI garage = Game.the<GarageDisplayUI>();
		Assert.True(garage.isDisplay);
		Assert.Equal(1, garage.index);
		Game.run("click ok_nextPic", "wait 0.1");
		Assert.Equal(ApplicationLevel.RACE, Application.loadedLevel);
	}
	
	[Fact]
	public void levelSelectBackButtonAndEscapeReturnToTheMenu() {
		Game.start("menu", Game.bonusTaken());
		MainUI main = Game.the<MainUI>();
		Game.run("click career", "wait 0.5", "click exitPic");
		Assert.False(main.chooseLevelDisplay.isDisplay);
		Assert.Equal(MainUI.STATE.main, main.state);
		// Escape closes the level select just as exitPic does, and the career button shows again.
		Game.run("wait 0.5", "click career", "wait 0.5", "key Escape");
		Assert.False(main.chooseLevelDisplay.isDisplay);
		Assert.Contains("[career]", screen());
	}
	
	[Fact]
	public void garageBuysBikesWithSavedCoinsOnly() {
		Game.start("menu", Game.bonusTaken(), "coinCount=2000", "garageIsNew=0");
		// One step forward in the garage shows bike 1 with its engine sound and a price of 1500.
		Game.run("click garage", "click nextPic");
		Assert.Contains("sound: MOTOR_BOOM_1", Host.log);
		Assert.Contains("priceText: 1500", screen());
		Game.run("click buyMotorPic");
		Assert.Contains("priceText: Bought", screen());
		// 2000 - 1500 leaves 500 coins. Bike 1 is saved as bought and becomes the selected bike.
		Assert.Equal(500, PlayerPrefs.GetInt("coinCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("motorBuy1"));
		Assert.Equal(1, GameData.motorIndex);
		// The remaining 500 coins fail to buy bike 2, which stays unbought.
		Game.run("click nextPic", "click buyMotorPic");
		Assert.Contains("tipsText: Not enough coins!", screen());
		Assert.False(FileData.isMotorBuy(2));
		// Two steps back from bike 2 return to bike 0.
		Game.run("click beforePic", "click beforePic");
		Assert.Equal(0, Game.the<GarageDisplayUI>().displayMotorIndex);
	}
	
	[Fact]
	public void garageUpgradeAddsAndRemovesPendingLevelsThenPaysAndSaves() {
		Game.start("menu", Game.bonusTaken(), "coinCount=1000", "motorLevel0_1=2");
		GarageDisplayUI garage = Game.the<GarageDisplayUI>();
		Game.run("click garage", "click upgragePic", "click leveUpPic0", "click leveUpPic0");
		// The expected costs come after each tap: 600 after two taps on the first row, then 200.
		Assert.Equal(600, garage.levelUpAllCost);
		Game.run("click leveUpPic1");
		Assert.Equal(200, garage.levelUpAllCost);
		Game.run("click leveUpPic2", "click leveUpPic2");
		Assert.Equal(1, garage.levelProgessExtra[1]);
		Game.run("click ok_nextPic");
		// Confirming spends 1000 - 200 - 800, which leaves 0 coins. The saved levels become 1 and
		// 3, the latter up from the saved 2, and motorAccLevel follows with 3.
		Assert.Equal(1000 - 200 - 800, PlayerPrefs.GetInt("coinCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("motorLevel0_0"));
		Assert.Equal(3, PlayerPrefs.GetInt("motorLevel0_1"));
		Assert.Contains("sound: GUI_UPGRADE", Host.log);
		Assert.Equal(3, GameData.motorAccLevel);
		Game.run("click ok_nextPic", "click ok_nextPic");
		Assert.Equal(ApplicationLevel.MENU, Application.loadedLevel);
		Assert.Equal(MainUI.STATE.main, Game.the<MainUI>().state);
	}
	
	[Fact]
	public void garageExitEscapeDragAndMenuCameraTurnsAndSwings() {
		Game.start("menu", Game.bonusTaken());
		GarageDisplayUI garage = Game.the<GarageDisplayUI>();
		Transform camera = Game.the<RotateCamera>().transform;
		float yaw = camera.eulerAngles.y;
		Game.run("wait 1");
		// The idle menu camera turns 6 degrees in one second, compared to one decimal place.
		Assert.Equal(yaw + 6f, camera.eulerAngles.y, 1);
		Game.run("click garage", "wait 0.5");
		// Opening the garage swings the camera toward 194 degrees, which it reaches after the
		// further 1.5 s.
		Assert.InRange(camera.eulerAngles.y, yaw + 10f, 190f);
		Game.run("wait 1.5");
		Assert.Equal(194f, camera.eulerAngles.y, 1);
		// Dragging the bike background turns the shown bike away from 0 degrees.
		Game.run("drag motorBackgroundPic 100 0");
		Assert.NotEqual(0f, garage.motorObj[0].transform.eulerAngles.y);
		Game.run("click exitPic");
		Assert.False(garage.isDisplay);
		Assert.Equal(MainUI.STATE.main, Game.the<MainUI>().state);
		Game.run("wait 1");
		// After leaving the garage the camera swings on, and one second later it lies between 196
		// and 200 degrees.
		Assert.InRange(camera.eulerAngles.y, 196f, 200f);
		Game.run("wait 1", "click garage", "key Escape");
		Assert.False(garage.isDisplay);
	}
	
	[Fact]
	public void settingsChangeTheControlAndGoBack() {
		Game.start("menu", Game.bonusTaken());
		MainUI main = Game.the<MainUI>();
		Game.run("click setting");
		Assert.Equal(MainUI.STATE.setting, main.state);
		// The gravity button switches the control to tilt through GameData.isGravity.
		Game.run("click gravityPic");
		Assert.True(GameData.isGravity);
		Game.run("click backPic");
		Assert.Equal(MainUI.STATE.main, main.state);
		Assert.Contains("[career]", screen());
	}
	
	[Fact]
	public void limitedOfferShowsItsTimeOpensStaysUnpaidAndCloses() {
		Game.start("menu", Game.bonusTaken(), "coinCount=100");
		// Right after launch the offer timer reads just under 48 hours.
		Assert.Contains("liftTime: 47:59:", screen());
		Game.run("click lift");
		Assert.Contains("limitText: Limited offer", screen());
		// The stub platform reports the purchase as unpaid, so the 100 coins stay the same.
		Game.run("click buyPic");
		Assert.Contains("platform: buy limit -> unpaid", Host.log);
		Assert.Equal(100, FileData.coinCount);
		Game.run("click closePic");
		Assert.Equal(MainUI.STATE.main, Game.the<MainUI>().state);
	}
	
	[Fact]
	public void limitedOfferEndStaysInForce() {
		// The offer start is put LIMIT_HOURS + 1 hours in the past, so its window has run out
		// before launch.
		long started = DateTime.Now.Ticks - (AdjustData.LIMIT_HOURS + 1) * TimeSpan.TicksPerHour;
		Game.start("menu", Game.bonusTaken(), "limitStartTime=" + started);
		Assert.DoesNotContain("[lift]", screen());
		Assert.DoesNotContain("liftTime", screen());
	}
	
	[Fact]
	public void bonusIsGrantedOnceADayAndCloses() {
		// There is no bonusTaken entry, so today's bonus is granted on launch: 50 + 100 = 150
		// coins are saved.
		Game.start("menu", "coinCount=50");
		Assert.Contains("boundsText: Daily bonus, day 1: 100 coins", screen());
		Assert.Equal(150, PlayerPrefs.GetInt("coinCount"));
		Game.run("click closePic");
		Assert.Equal(MainUI.STATE.main, Game.the<MainUI>().state);
		// Relaunching on the same save file on the same day does not show the bonus again.
		Game.restart("menu");
		Assert.DoesNotContain("boundsText", screen());
	}
	
	[Fact]
	public void moreGamesOpensThePlatformPage() {
		Game.start("menu", Game.bonusTaken());
		Game.run("click moreGame");
		Assert.Contains("platform: showMoreGame", Host.log);
	}
	
	[Fact]
	public void exitDialogClosesOnNoAndEscapeAndQuitsOnYes() {
		Game.start("menu", Game.bonusTaken());
		// Escape on the main screen opens the exit dialog, and its No button closes it.
		Game.run("key Escape");
		Assert.Contains("[noPicNoScreen]", screen());
		Game.run("click noPicNoScreen");
		Assert.DoesNotContain("[noPicNoScreen]", screen());
		// Escape also closes the dialog once 0.2 s have passed since it opened.
		Game.run("key Escape", "wait 0.2", "key Escape");
		Assert.Equal(MainUI.STATE.main, Game.the<MainUI>().state);
		Game.run("key Escape", "click yesPicNoScreen");
		Assert.True(Host.quit);
	}
	
	[Fact]
	public void topBarStoreStaysUnpaidAdNeedsAReadyAdAndTouchFollowsTheScreen() {
		Game.start("menu", Game.bonusTaken(), "coinCount=100");
		// With no ad ready the ad button calls nothing. PhoneServices.reset in each boot returns
		// adReady to its first value, so the flag set here affects only this test.
		Game.run("click adPic");
		Assert.DoesNotContain("platform: showRewardVideo", Host.log);
		PhoneServices.adReady = true;
		Game.run("click adPic");
		Assert.Contains("platform: showRewardVideo", Host.log);
		Game.run("click addCoinPic");
		CommonClickUI bar = Game.the<MainUI>().commonClickUI;
		Assert.True(bar.isPurchase);
		Game.run("click packPic0");
		// The coin pack purchase comes back unpaid, so the coin count stays at 100.
		Assert.Contains("platform: buy coin0 -> unpaid", Host.log);
		Assert.Equal(100, FileData.coinCount);
		Game.run("click closePic");
		Assert.False(bar.isPurchase);
		// After Escape, a tap on addCoinPic is expected to leave the purchase panel closed.
		Game.run("key Escape", "click addCoinPic");
		Assert.False(bar.isPurchase);
	}
}
