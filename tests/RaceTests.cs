/*
 * Xunit tests of the race. Each test enters the race from the "race" scene, from the menu's quick
 * start or from the "levelup" screen. Through Game.run it scripts time, key input and trigger
 * events, where "enter", "stay" and "leave" take a trigger name and an optional collider. It then
 * checks the bike rig, the physics bodies, the start and traffic lights, the static race flags,
 * saved progress and the host log. Waits are placed on either side of the points in time the race
 * code reacts to, such as the go at about 3 s after load and the 2 s crash lockout.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests {
	
	static string screen() {
		return Host.ScreenText();
	}
	
	static Motor motor() {
		// The bike's Motor, reached through the CT_Motor component of the loaded race.
		return Game.the<CT_Motor>().myMotor;
	}
	
	static string[] sounds() {
		// Only the played sounds, in the order they were logged, so whole sequences can be
		// compared.
		return Host.log.Where(l => l.StartsWith("sound: ")).ToArray();
	}
	
	/// <summary>
	/// The tutorial race from the menu's quick start, run up to the go.
	/// </summary>
	static void tutorial() {
		Game.start("menu", Game.bonusTaken());
		// The 3.2 s wait covers the 0.1 s loading step and the countdown, which the start test
		// shows ends between 2.9 and 3.1 s after the race loads.
		Game.run("click quickStart", "wait 3.2");
	}
	
	[Fact]
	public void raceStartBuildsTheRigWithTheSpeedLevelsCentreAndCountsDownToTheGo() {
		Game.start("levelup");
		// On the levelup screen, two taps at (230, 60) raise the speed level from 0 to 2, and the
		// tap at (530, 365) loads the race.
		Game.run("clickat 230 60", "clickat 230 60", "clickat 530 365", "wait 0.1");
		Motor m = motor();
		// Speed level 2 is expected to put the centre of mass on the child named center2.
		Assert.Equal(m.transform.Find("center2").localPosition, m.motorRigidbody.centerOfMass);
		// The front wheel is taken out of the bike's hierarchy, and the back wheel's joint is tied
		// to the MotorSupport body.
		Assert.Null(m.frontWheel.transform.parent);
		Assert.Same(m.backWheel.GetComponent<ConfigurableJoint>().connectedBody, Game.the<MotorSupport>().rigidBody);
		Assert.Equal(5f, m.motorAllMass);
		Assert.Same(m.transform.Find("biker").GetComponent<MotorBiker>(), Game.the<CT_Biker>().motorBiker);
		StartLight light = Game.the<StartLight>();
		Assert.True(light.redFlare.active && light.redFlare2.active);
		Assert.Equal(light.redOne, light.upObjMesh.uv[0]);
		// At 2.9 s after load the go has not come and every flare is off between counts. By then
		// two engine booms and two first-count beeps have played.
		Game.run("wait 2.8");
		Assert.False(GameData.isStart);
		Assert.False(light.redFlare.active || light.redFlare2.active || light.greenFlare.active);
		Assert.Equal(new[] {"sound: MOTOR_BOOM_0", "sound: MOTOR_BOOM_0", "sound: UI_COUNT_DOWN_FIRST", "sound: UI_COUNT_DOWN_FIRST"}, sounds());
		// 0.2 s later the second-count sound plays and the race starts with the green lights and
		// the mesh UVs switched.
		Game.run("wait 0.2");
		Assert.Equal("sound: UI_COUNT_DOWN_SECOND", sounds().Last());
		Assert.True(GameData.isStart);
		Assert.True(m.isRotate);
		Assert.True(light.greenFlare.active && light.greenFlare2.active);
		Assert.Equal(light.greenOne, light.downObjMesh.uv[0]);
	}
	
	[Fact]
	public void ridingStabilisesEachStepBrakesTheWheelsAndSoundsOnlyDropsOverTwoUnits() {
		Game.start("race");
		Rigidbody body = motor().motorRigidbody;
		Game.run("wait 0.9");
		// Before the go at 0.9 s the body has no pitch spin. Just after the go the x spin turns
		// negative and keeps falling.
		Assert.Equal(0f, body.angularVelocity.x);
		Game.run("wait 0.2");
		float spin = body.angularVelocity.x;
		Game.run("wait 0.1");
		Assert.True(spin < 0 && body.angularVelocity.x < spin);
		// Holding Down sets both wheels' angular drag to 15. On release the back wheel drops back
		// to 0.05.
		Game.run("hold DownArrow");
		Assert.Equal(15f, motor().frontWheelRigidbody.angularDrag);
		Assert.Equal(15f, motor().backWheelRigidbody.angularDrag);
		Game.run("release DownArrow");
		Assert.Equal(0.05f, motor().backWheelRigidbody.angularDrag);
		// Leaving and touching the ground within the same step plays no drop sound. A 0.2 s gap in
		// the air does play it, with a volume.
		Game.run("leave dimian", "enter dimian");
		Assert.DoesNotContain(Host.log, l => l.StartsWith("sound: MOTOR_DROP"));
		Game.run("leave dimian", "wait 0.2", "enter dimian");
		Assert.Contains(Host.log, l => l.StartsWith("sound: MOTOR_DROP volume "));
	}
	
	[Fact]
	public void checkpointAfterTheGoRecordsTheRestartPointAndLightsItsTrafficLightOnce() {
		Game.start("race");
		// A checkpoint touched before the race has run 1.1 s records nothing.
		Game.run("stay CheckPointTrigger");
		Assert.Equal(Vector3.zero, GamingStorageData.checkPointStartPosition);
		// The second stay must not repeat the light's sound; Assert.Single checks that the sound
		// is logged exactly once.
		Game.run("wait 1.1", "stay CheckPointTrigger", "stay CheckPointTrigger");
		Assert.Equal(new Vector3(0, 0, 50), GamingStorageData.checkPointStartPosition);
		Assert.Single(Host.log, "sound: UI_COUNT_DOWN_OTHER");
		TrafficLght light = Game.the<TrafficLght>();
		Assert.Equal(light.greenOne, light.upObjMesh.uv[0]);
		Assert.Equal(light.whiteOne, light.downObjMesh.uv[0]);
		Assert.True(light.greenFlare.active);
		Assert.False(light.redFlare2.active);
	}
	
	[Fact]
	public void crashBreaksTheRiderOffBlocksInputForTwoSecondsThenGoesOnFromTheCheckpoint() {
		Game.start("race");
		// The crash sets the fail state and stops the wheel drive, and the Escape that follows
		// must not open the pause.
		Game.run("wait 1.1", "stay CheckPointTrigger", "enter DieTrigger", "key Escape");
		Assert.True(GameData.isFail);
		Assert.False(motor().isRotate);
		Assert.False(Game.the<CT_Pause>().isPause);
		Assert.Contains("sound: BOY_HIT", Host.log);
		Assert.Contains("sound: BONES_CRASH", Host.log);
		// After 1.8 s the crash screen is still in its limit phase. By 2.1 s the race has reloaded
		// at the checkpoint z of 50, counting one death.
		Game.run("wait 1.8");
		Assert.True(Game.the<DieClickUI>().isLimit);
		Game.run("wait 0.3");
		Assert.Equal(ApplicationLevel.RACE, Application.loadedLevel);
		Assert.False(GameData.isFail);
		Assert.Equal(50f, motor().motorRigidbody.position.z);
		Assert.Equal(1, CT_Mission.dieCount);
		// Falling into the sea 3.1 s after the reload counts as a second death.
		Game.run("wait 3.1", "enter SeaTrigger");
		Assert.True(GameData.isInSea);
		Assert.Contains("sound: FAIL_ENVIRONMENT", Host.log);
		Assert.Equal(2, CT_Mission.dieCount);
	}
	
	[Fact]
	public void finishSavesTheResultsAndTheResultsScreenSkipsSpringsBackRatesAndGoesOn() {
		Game.start("race", "coinCount=1000");
		Game.run("wait 1.1", "enter EndTrigger", "enter StopMotorTrigger");
		Motor m = motor();
		Assert.True(GameData.isOver);
		Assert.False(m.isRotate);
		Assert.Equal(15f, m.backWheelRigidbody.angularDrag);
		Assert.False(m.motorBackDirtParticle.GetComponent<ParticleSystem>().isPlaying);
		// Finishing early pays 300 coins, 1000 + 300 = 1300, saves 3 stars and opens level 0_1.
		Assert.Equal(1300, PlayerPrefs.GetInt("coinCount"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelStar0_0"));
		Assert.True(FileData.checkSmallMapCanPlay(0, 1));
		
		Game.run("wait 0.35", "click accountNextButtonGui");
		Assert.Contains("text: +300", screen());
		Transform list = Game.the<ResultDisplayUI>().accountParent.transform;
		// Dragging the result list down 200 moves it to -0.1. Within 0.1 s it springs back to 0,
		// its lower bound.
		Game.run("drag accountListPic 0 -200");
		Assert.Equal(-0.1f, list.position.y, 4);
		Game.run("wait 0.1");
		Assert.Equal(0f, list.position.y, 4);
		// Three drags up reach 0.4, and the list then springs back to 0.3.
		Game.run("drag accountListPic 0 200", "drag accountListPic 0 200", "drag accountListPic 0 200");
		Assert.Equal(0.4f, list.position.y, 4);
		Game.run("wait 0.1");
		Assert.Equal(0.3f, list.position.y, 4);
		
		Game.run("click accountNextButtonGui", "click rateYesPic");
		Assert.Contains("platform: rate", Host.log);
		// Next loads the race again for small map 1.
		Game.run("click nextButtonPic", "wait 0.1");
		Assert.Equal(ApplicationLevel.RACE, Application.loadedLevel);
		Assert.Equal(1, GameData.smallMapIndex);
	}
	
	[Fact]
	public void aLockedNextLevelTellsTheStarsStillNeededAndRetryPlaysTheLevelAgain() {
		Game.start("menu", Game.bonusTaken(), "levelStar0_3=1");
		// The saved star on level 0_3 opens level 0_4. Its finish right after the go should add 3
		// stars, for 1 + 3 = 4 in all.
		Game.run("click career", "wait 0.5", "click level_0_4", "click ok_nextPic", "wait 3.2");
		Game.run("enter EndTrigger", "click accountNextButtonGui", "click accountNextButtonGui", "click rateNoPic", "click nextButtonPic");
		// Level 0_5 needs 10 stars, and 10 - 4 leaves 6.
		Assert.Contains("tipsText: Collect 10 stars to unlock. (6 left)", screen());
		Game.run("click tipsPic", "click retryButtonPic", "wait 0.1");
		Assert.Equal(ApplicationLevel.RACE, Application.loadedLevel);
		Assert.Equal(4, GameData.smallMapIndex);
	}
	
	[Fact]
	public void aSlowFinishLosesTheTimeStarAsksNoRatingAndKeepsTheBestResult() {
		Game.start("race", "levelStar0_0=3", "coinCount=0");
		// A finish 62 s in loses the time star and pays 200 coins instead of 300, while the saved
		// 3 stars stay as the best.
		Game.run("wait 62", "enter EndTrigger", "click accountNextButtonGui");
		Assert.Contains("text: Incomplete", screen());
		Assert.Contains("text: +200", screen());
		Assert.Equal(200, PlayerPrefs.GetInt("coinCount"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelStar0_0"));
		Game.run("click accountNextButtonGui");
		// With the time star lost, the rating step is skipped and the last screen comes straight
		// after.
		Assert.Equal(ResultClickUI.STATE.lastUIShow, Game.the<ResultClickUI>().resultState);
		Assert.DoesNotContain("[rateYesPic]", screen());
	}
	
	[Fact]
	public void resultsDecorationsPulseAndTurnAndMenuLeavesForTheLevelSelect() {
		Game.start("race");
		Game.run("wait 1.1", "enter EndTrigger", "click accountNextButtonGui", "click accountNextButtonGui", "click rateNoPic");
		Material text = Player.find("missionComplete").guiText.material;
		Transform star = Player.find("starLight").transform;
		float alpha = text.color.a, turn = star.eulerAngles.y;
		Game.run("wait 0.5");
		// The text alpha pulses on a one-second cycle: half a cycle gives the mirror value (the
		// two add up to 1), and a full cycle gives the start value back.
		Assert.Equal(1f, alpha + text.color.a, 3);
		Game.run("wait 0.5");
		Assert.Equal(alpha, text.color.a, 3);
		// The star light turns 10 degrees per second.
		Assert.Equal(10f, star.eulerAngles.y - turn, 1);
		Game.run("click menuButtonPic", "wait 0.1");
		Assert.Equal(ApplicationLevel.MENU, Application.loadedLevel);
		// Leaving by the menu button sets isToLevel, so the menu opens on the level select.
		Assert.True(GameData.isToLevel);
	}
	
	[Fact]
	public void escapePausesWithTheMissionsResumesOpensSettingsAndBackAndRestarts() {
		Game.start("race");
		Game.run("wait 1.1", "key Escape");
		// Escape after the go pauses the race by setting the time scale to 0 and lists the
		// missions.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("missionText0: Finish the level", screen());
		Game.run("click settingButtonPic");
		// The settings panel replaces the pause buttons, and Back removes it again.
		Assert.Contains("gravityText: Control: Touch", screen());
		Assert.DoesNotContain("[resumeButtonPic]", screen());
		Game.run("click backPic");
		Assert.DoesNotContain("gravityText", screen());
		Animation left = Game.the<PauseClickUI>().left.animation;
		Game.run("wait 0.4", "click resumeButtonPic", "wait 0.4");
		// After resume the left panel's appear animation no longer weighs in, and time runs at
		// scale 1 again.
		Assert.Equal(0f, left[PauseClickUI.LEFT_APPEAR].weight);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("[resumeButtonPic]", screen());
		// Restart reloads the race before the go, with the time scale back at 1.
		Game.run("key Escape", "click restartButtonPic", "wait 0.1");
		Assert.Equal(ApplicationLevel.RACE, Application.loadedLevel);
		Assert.False(GameData.isStart);
		Assert.Equal(1f, Time.timeScale);
	}
	
	[Fact]
	public void tutorialPauseShowsTipsAndItsMenuButtonLeaves() {
		tutorial();
		Game.run("key Escape");
		// The tutorial's pause shows numbered tips in place of the mission list.
		Assert.Contains("tipsText0: 1.", screen());
		Assert.DoesNotContain("missionText0", screen());
		Game.run("click menuButtonPic", "wait 0.1");
		Assert.Equal(ApplicationLevel.MENU, Application.loadedLevel);
	}
	
	[Fact]
	public void afterMoreThanThreeCrashesTheRaceOpensPausedOnTheSkipDialog() {
		Game.start("race");
		Game.run("wait 1.1");
		for(int i = 0; i < 3; i++) {
			// Each crash plus a 5.2 s wait lets the reload and the next go pass before the next
			// crash.
			Game.run("enter DieTrigger", "wait 5.2");
		}
		// The fourth crash, 2.1 s on, opens the skip dialog with the race paused.
		Game.run("enter DieTrigger", "wait 2.1");
		Assert.Equal(0f, Time.timeScale);
		// No resumes play, and the go comes 3.1 s later. After a further crash, Yes leaves for the
		// menu.
		Game.run("click skipNoButtonPic", "wait 3.1");
		Assert.True(GameData.isStart);
		Game.run("enter DieTrigger", "wait 2.1", "click skipYesButtonPic", "wait 0.1");
		Assert.Equal(ApplicationLevel.MENU, Application.loadedLevel);
	}
	
	[Fact]
	public void tutorialPromptsShowForTheirTimeAndTheNitroTipWaitsForABackWheelLandingPastZ114() {
		tutorial();
		// At the go the tutorial bike is already spinning with a positive x.
		Assert.True(motor().motorRigidbody.angularVelocity.x > 0);
		Game.run("stay BrakeTrigger");
		Assert.Contains("teachText: Hold DOWN to brake", screen());
		// The brake prompt is gone 3.1 s after it was shown.
		Game.run("wait 3.1");
		Assert.DoesNotContain("teachText", screen());
		Game.run("stay HandleTrigger");
		Assert.Contains("teachText: Hold UP", screen());
		Game.run("stay NitroTrigger");
		Assert.Contains("teachText: Nitro", screen());
		Game.run("stay CheckPointTrigger");
		Assert.Contains("teachText: Checkpoint!", screen());
		Game.run("stay TitlTrigger", "enter dimian backWheel");
		Assert.Contains("teachText: Tilt", screen());
		// After the fan and 2.5 s the bike is past z 114. A front-wheel landing there keeps the
		// nitro tip waiting, and only the back-wheel landing shows it.
		Game.run("stay FanTrigger", "wait 2.5", "enter dimian frontWheel");
		Assert.True(motor().motorRigidbody.position.z > 114);
		Assert.Equal(TeachUI.STATE.TitlToNitroTips, Game.the<TeachUI>().myState);
		Game.run("enter dimian backWheel");
		Assert.Contains("teachText: Good landing!", screen());
	}
	
	[Fact]
	public void movingObjectIsReleasedFanPushesWhileInsideAndThePipeSeesOnlyTheRider() {
		Game.start("race");
		Rigidbody moving = Game.the<MoveObj>().rigidbody, body = motor().motorRigidbody;
		Game.run("wait 1.1", "enter MoveObjTrigger");
		// The trigger makes the moving object non-kinematic and throws it upward faster than 4.
		Assert.False(moving.isKinematic);
		Assert.True(moving.velocity.y > 4);
		Game.run("stay FanTrigger", "wait 0.5");
		// Inside the fan the bike's forward speed passes 20. Once it has left, the forward speed
		// is expected not to change over 0.5 s.
		Assert.True(body.velocity.z > 20);
		Game.run("leave FanTrigger");
		float speed = body.velocity.z;
		Game.run("wait 0.5");
		Assert.Equal(speed, body.velocity.z);
		GameObject front = Game.the<Concretepipe>().front;
		Game.run("stay ConcretepipeTrigger");
		Assert.True(front.active);
		// The pipe's front piece hides only while the collider named Spine is inside, and it shows
		// again when Spine leaves.
		Game.run("stay ConcretepipeTrigger Spine");
		Assert.False(front.active);
		Game.run("leave ConcretepipeTrigger Spine");
		Assert.True(front.active);
	}
	
	[Fact]
	public void windStartsLeavingItsTriggerForwardAndStopsBackingOut() {
		Game.start("race");
		Rigidbody body = motor().motorRigidbody;
		WindSnowTrigger wind = Player.find("WindSnowTriggerStart").GetComponent<WindSnowTrigger>();
		ParticleSystem snow = Game.the<GameScene>().snow.GetComponent<ParticleSystem>();
		// Leaving the start trigger while moving forward turns on the wind particles and stops the
		// scene snow.
		Game.run("wait 1.1", "leave WindSnowTriggerStart");
		Assert.True(wind.particle.active);
		Assert.False(snow.isPlaying);
		float speed = body.velocity.z;
		Game.run("wait 0.5");
		// Within 0.5 s the wind adds 5 to the forward speed, to one decimal place.
		Assert.Equal(speed + 5, body.velocity.z, 1);
		// Backing out of the trigger at z speed -3 undoes the wind and starts the snow again.
		body.velocity = new Vector3(0, 0, -3);
		Game.run("leave WindSnowTriggerStart");
		Assert.False(wind.particle.active);
		Assert.True(snow.isPlaying);
	}
	
	[Fact]
	public void seeSawBucketDropsItsWeightWhenTheBikeIsOnThePlateAndThrowsTheBike() {
		Game.start("race");
		Rigidbody weight = Player.find("cf-sna").rigidbody, body = motor().motorRigidbody;
		Assert.True(weight.isKinematic);
		// A front wheel on the plate releases the hanging weight.
		Game.run("stay cf-ttd frontWheel");
		Assert.False(weight.isKinematic);
		Vector3 before = body.velocity;
		// When the weight lands on the plate it plays the drop sound and throws the bike more than
		// 50 up and 25 forward.
		Game.run("enter cf-ttd cf-sna");
		Assert.Contains("sound: MOTOR_DROP", Host.log);
		Assert.True(body.velocity.y - before.y > 50);
		Assert.True(body.velocity.z - before.z > 25);
		Assert.True(GameData.isHeavyObj);
		TriggerBucket_heavyObj onlyForce = new GameObject("cf-sna").AddComponent<TriggerBucket_heavyObj>();
		// A bare object named like the weight reads its maximum force of 3000 from the
		// "bucket|3000" setting, with diff at 10.
		onlyForce.createHeavyObj(1, Game.the<Controler>(), "bucket|3000");
		Assert.Equal(3000f, onlyForce.maxForce);
		Assert.Equal(10f, onlyForce.diff);
	}
}
