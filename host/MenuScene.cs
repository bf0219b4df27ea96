// The host's part: the menu scene (MainUI is its start) as placeholder objects wired the way the
// editor scene would be, and the shared screen prefabs that Resources.Load names.
using UnityEngine;

/// <summary>
/// Builds the menu scene's objects in code and registers the shared screens under the Resources
/// paths that load them.
/// </summary>
public static class MenuScene {
	
	/// <summary>
	/// The top bar, the store and the settings screen, loaded by both scenes.
	/// </summary>
	public static void prefabs() {
		// Skipping "storeObj" keeps Scene.fill from giving that field a placeholder.
		CommonClickUI common = Scene.make<CommonClickUI>("Common", null, "storeObj");
		// These insets replace the grid cells that Scene.pic gave the two pictures, putting them
		// at x 600 and 700 on the same row at y 400.
		common.addCoinPic.pixelInset = new Rect(600, 400, 40, 30);
		common.adPic.pixelInset = new Rect(700, 400, 40, 30);
		// Once registered under this path, this object is what a load of "GUI/Common/Common"
		// returns.
		Resources.Register("GUI/Common/Common", common.gameObject);
		
		Resources.Register("GUI/Common/StoreUI", Scene.make<StoreUI>("StoreUI").gameObject);
		
		SettingClickUI setting = Scene.make<SettingClickUI>("SettingUI", null, "controler");
		// With these under allObj, the screen can show or hide them all through that one object.
		Scene.under(setting.allObj, setting.gravityPic, setting.gravityText, setting.backPic);
		Resources.Register("GUI/Common/SettingUI", setting.gameObject);
	}
	
	/// <summary>
	/// Audio and Curve are made first because MainUI and the level-select and garage builders take
	/// them.
	/// </summary>
	public static void build() {
		Audio audio = Scene.make<Audio>("Audio");
		Curve curve = Scene.make<Curve>("Curve");
		
		MainUI main = Scene.make<MainUI>("MainUI", null, "commonClickObj");
		main.myAudio = audio;
		main.quickPlayText.text = "Quick Start";
		main.careerText.text = "Career";
		main.garageText.text = "Garage";
		main.moregameText.text = "More Games";
		Scene.under(main.down, main.quickStart, main.career, main.garage, main.moreGame, main.garageNew,
				main.quickPlayText, main.careerText, main.garageText, main.moregameText);
		Scene.under(main.right, main.setting, main.lift, main.liftBoundsPic, main.liftTime, main.sign.transform);
		Scene.clips(main.up, 0.3f, "UpAppear");
		Scene.clips(main.down, 0.3f, "DownAppear");
		Scene.clips(main.right, 0.3f, "RightAppear", "RightDisappear");
		// 退场动画结束时由动画事件隐藏
		main.right.AddComponent<EventAnimation>();
		// The event time equals the 0.3 second clip length set above, so setFalse on the
		// EventAnimation added just before runs as the clip ends; change both together.
		main.right.animation.GetClip("RightDisappear").AddEvent(new AnimationEvent { time = 0.3f, functionName = "setFalse" });
		Scene.clips(main.tipsObj, 1.6f, "TipsDisappear");
		// The tips and their children start hidden.
		main.tipsObj.SetActiveRecursively(false);
		
		ExitUI exit = Scene.make<ExitUI>("ExitUI");
		exit.mainUi = main;
		// The links go both ways so each screen can call back to the other.
		main.exitUi = exit;
		Scene.under(exit.showScreenViewObj, exit.yesPic, exit.noPic, exit.moreGamePic);
		Scene.under(exit.noShowScreenViewObj, exit.yesPicNoScreen, exit.noPicNoScreen, exit.moreGamePicNoScreen);
		// Both exit layouts start hidden.
		exit.showScreenViewObj.SetActiveRecursively(false);
		exit.noShowScreenViewObj.SetActiveRecursively(false);
		
		// Both builders get the same Curve made above.
		main.chooseLevelDisplay = levelSelect(main, curve);
		main.garageDisplayUi = garage(main, curve);
		
		// This settings screen is separate from the one registered as a prefab and is linked to
		// MainUI both ways.
		SettingClickUI setting = Scene.make<SettingClickUI>("SettingClickUI", null, "controler");
		Scene.under(setting.allObj, setting.gravityPic, setting.gravityText, setting.backPic);
		setting.mainUi = main;
		main.settingClickUI = setting;
		
		LimitUI limit = Scene.make<LimitUI>("LimitUI");
		Scene.under(limit.allObj, limit.limitText, limit.buyPic, limit.closePic);
		limit.mainUi = main;
		main.limitUi = limit;
		
		BoundsUI bounds = Scene.make<BoundsUI>("BoundsUI");
		Scene.under(bounds.allObj, bounds.boundsText, bounds.closePic);
		bounds.mainUi = main;
		main.boundsUi = bounds;
	}
	
	/// <summary>
	/// The level select: levels smalllevel_i_j five a row, three rows a page, one page a big map.
	/// </summary>
	static ChooseLevelDisplay levelSelect(MainUI main, Curve curve) {
		ChooseLevelDisplay display = Scene.make<ChooseLevelDisplay>("ChooseLevelDisplay", null, "commonClickObj");
		// The list is a child of display.right, so it moves with the RightAppear clip given to
		// that object.
		ChooseLevelList list = Scene.make<ChooseLevelList>("ChooseLevelList", display.right, "clickButton", "backgroundAnimation");
		display.mainUI = main;
		display.chooseLevelList = list;
		list.chooseLevelDisplay = display;
		list.myCurve = curve;
		Scene.clips(display.right, 0.3f, "RightAppear");
		Scene.under(display.right, display.titleText, list.listParent.transform, list.listBackgroundPic,
				list.beforeIndexListPic, list.nextIndexListPic, list.exitPic);
		// These insets replace grid cells: an 800-wide background from y 90, and the back and next
		// arrows at x 10 and 774 on row y 210, so the next arrow ends at 790.
		list.listBackgroundPic.pixelInset = new Rect(0, 90, 800, 290);
		list.beforeIndexListPic.pixelInset = new Rect(10, 210, 16, 20);
		list.nextIndexListPic.pixelInset = new Rect(774, 210, 16, 20);
		list.exitPic.pixelInset = new Rect(10, 420, 30, 20);
		// With the text under its background, hiding the background hides the text too.
		list.tipsText.transform.parent = list.tipsBackground.transform;
		Scene.clips(list.tipsBackground, 1.6f, "TipsDisappear");
		list.tipsBackground.SetActiveRecursively(false);
		
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
			for(int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++) {
				GameObject go = Scene.obj("smalllevel_" + i + "_" + j, list.listParent);
				SmallLevelUnit unit = go.AddComponent<SmallLevelUnit>();
				// The three skipped fields are set by hand below instead of getting placeholders.
				Scene.fill(unit, "backgroundUi", "backgroundMeshReflect", "starReflect");
				Scene.under(unit.allObj, unit.backgroundMesh.transform, unit.number, unit.time, unit.dieCount);
				Scene.clips(unit.backgroundMesh, 0.2f, "LevelMapPress", "LevelMapUnPress");
				unit.backgroundMesh.AddComponent<MeshRenderer>();
				unit.backgroundMeshReflect = Scene.obj("backgroundMeshReflect", go).AddComponent<CameraReflect>();
				// The loop assumes star and starReflect each hold at least three entries.
				for(int k = 0; k < 3; k++) {
					unit.star[k].transform.parent = unit.allObj.transform;
					unit.star[k].AddComponent<MeshRenderer>();
					unit.starReflect[k] = Scene.obj("starReflect" + k, go).AddComponent<CameraReflect>();
				}
				// 按钮在 allObj 之外，离开屏幕时它自己负责隐藏显示部分
				GUITexture button = Scene.pic("level_" + i + "_" + j, go);
				// The inset centres a 60 by 40 hit area on the unit's position.
				button.pixelInset = new Rect(-30, -20, 60, 40);
				// Each big map takes one unit of x, with five levels a row: for i 1 and j 7, x is
				// 1 + 0.1 + 2 × 0.2 = 1.5 and y is 0.65 − 1 × 0.2 = 0.45, and the rows fall at y
				// 0.65, 0.45 and 0.25.
				go.transform.position = new Vector3(i + 0.1f + (j % 5) * 0.2f, 0.65f - (j / 5) * 0.2f, 0);
				unit.backgroundUi = button.gameObject;
				// The check component is given the unit it belongs to.
				button.gameObject.AddComponent<SmallLevelCheckAppear>().unit = unit;
			}
		}
		return display;
	}
	
	static GarageDisplayUI garage(MainUI main, Curve curve) {
		GarageDisplayUI garage = Scene.make<GarageDisplayUI>("GarageDisplayUI", null, "commonClickObj", "garageMotorLevelUp");
		// The click logic is a child of allObj, so it shows and hides with the garage.
		GarageClickUI click = Scene.make<GarageClickUI>("GarageClickUI", garage.allObj);
		garage.mainUI = main;
		garage.garageClickUI = click;
		click.garageDisplayUi = garage;
		// Everything under upgradeObj shows and hides with it, so the level, the cost and the
		// level-up button act as one group.
		Scene.under(garage.allObj, garage.motorNameText, garage.priceText, garage.tipsText, garage.upgradeObj.transform);
		Scene.under(garage.upgradeObj, garage.levelText);
		Scene.under(garage.upgradeObj, garage.costText);
		Scene.under(garage.upgradeObj, click.leveUpPic);
		click.motorBackgroundPic.pixelInset = new Rect(200, 200, 400, 60);
		
		RotateCamera camera = Scene.make<RotateCamera>("RotateCamera", null, "lookAtMotorGoal");
		camera.myCurve = curve;
		// 镜头转向摩托的目标：场景里一个朝向摩托的固定物体
		camera.lookAtMotorGoal = Scene.obj("lookAtMotorGoal").transform;
		camera.lookAtMotorGoal.eulerAngles = new Vector3(0, 194, 0);
		garage.rotateCamera = camera;
		
		LoadingUI loading = Scene.make<LoadingUI>("LoadingUI");
		loading.mainUi = main;
		garage.loadingUi = loading;
		return garage;
	}
}
