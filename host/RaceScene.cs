// The host's part: the race scene (Controler is its start) as placeholder objects wired the way the
// editor scene would be: the controller's parts, the pause and results screens, a map holding one
// of each trigger and level object, and the bike prefabs that CT_Motor loads.
using System.Reflection;
using UnityEngine;

public static class RaceScene {
	
	public static void build() {
		Controler c = Scene.make<Controler>("Controler");
		c.ct_game = part<CT_Game>(c);
		c.ct_motor = part<CT_Motor>(c);
		c.ct_biker = part<CT_Biker>(c, "myBiker");
		c.ct_pause = part<CT_Pause>(c);
		c.ct_mission = part<CT_Mission>(c);
		c.teachUI = part<TeachUI>(c);
		c.dieClickUI = part<DieClickUI>(c);
		c.loadingUI = part<LoadingUI>(c);
		c.myAudio = part<Audio>(c);
		c.startLight = part<StartLight>(c, "redFlare", "redFlare2", "greenFlare", "greenFlare2", "upObjMesh", "downObjMesh");
		meshes(c.startLight.upObj, c.startLight.downObj);
		
		// 稳定性等级 0..2 各一条曲线：车速越低于最高速，扶正力越大
		Curve curve = part<Curve>(c);
		curve.stabiltyCurve1 = AnimationCurve.Linear(0, 0.1f, 1, 0.2f);
		curve.stabiltyCurve2 = AnimationCurve.Linear(0, 0.15f, 1, 0.3f);
		curve.stabiltyCurve3 = AnimationCurve.Linear(0, 0.2f, 1, 0.4f);
		c.ct_motor.curve = curve;
		
		pause(c);
		results(c);
		map(c);
	}
	
	/// <summary>
	/// One of the Controler's parts on its own object, pointed back at the Controler.
	/// </summary>
	static T part<T>(Controler c, params string[] skip) where T : Component {
		T t = Scene.make<T>(typeof(T).Name, c.gameObject, skip);
		FieldInfo f = typeof(T).GetField("controler");
		if(f != null) {
			f.SetValue(t, c);
		}
		return t;
	}
	
	/// <summary>
	/// A four-vertex mesh on each: a lamp of a start or traffic light (its UVs pick the colour), a part.
	/// </summary>
	static void meshes(params GameObject[] objs) {
		foreach(GameObject go in objs) {
			go.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new Vector3[4] };
		}
	}
	
	/// <summary>
	/// Every pause widget under allObj; the skip dialog's buttons under skipObj.
	/// </summary>
	static void pause(Controler c) {
		PauseClickUI p = part<PauseClickUI>(c);
		c.pauseDisplayUI = p;
		foreach(Transform t in p.transform) {
			if(t != p.allObj.transform) {
				t.parent = p.allObj.transform;
			}
		}
		Scene.under(p.skipObj, p.skipNoButtonPic, p.skipYesButtonPic);
		Scene.text("skipText", p.skipObj).text = "Skip this level?";
		p.tipSign.text = "Tips";
		p.pauseSign.text = "Paused";
		p.resumeSign.text = "Resume";
		p.restartSign.text = "Restart";
		p.menuSign.text = "Menu";
		p.settingSign.text = "Settings";
		// 灰底淡出结束时由动画事件隐藏
		p.gray.gameObject.AddComponent<PauseButtonAnimation>();
		p.gray.gameObject.AddComponent<EventAnimation>();
		Scene.clips(p.gray.gameObject, 0.3f, "pauseGrayAppear", "pauseGrayDisappear");
		p.gray.animation.GetClip("pauseGrayDisappear").AddEvent(new AnimationEvent { time = 0.3f, functionName = "setFalse" });
		Scene.clips(p.left, 0.3f, PauseClickUI.LEFT_APPEAR, PauseClickUI.LEFT_DIS_APPEAR);
		Scene.clips(p.right, 0.3f, PauseClickUI.RIGHT_APPEAR, PauseClickUI.RIGHT_DIS_APPEAR);
	}
	
	/// <summary>
	/// The account list (five rows that can be dragged within 0..0.3), the last panel with its
	/// decorations, the rate prompt and the tips.
	/// </summary>
	static void results(Controler c) {
		ResultClickUI click = part<ResultClickUI>(c);
		ResultDisplayUI show = part<ResultDisplayUI>(c);
		c.resultClickUI = click;
		c.resultDisplayUI = show;
		
		Scene.under(show.accountObj, click.accountListPic, click.accountNextButtonGui, show.accountParent.transform);
		// 列表的拖动区域：竖条，落在按钮的列之间
		click.accountListPic.pixelInset = new Rect(60, 0, 80, 480);
		show.accountUnit = new AccountUnit[5];
		for(int i = 0; i < show.accountUnit.Length; i++) {
			show.accountUnit[i] = Scene.make<AccountUnit>("accountUnit" + i, show.accountParent);
		}
		show.minAccountPosition = 0;
		show.maxAccountPosition = 0.3f;
		show.allowOverstep = 0.1f;
		
		Scene.under(show.lastObj, click.nextButtonPic, click.retryButtonPic, click.menuButtonPic);
		GUIText complete = Scene.text("missionComplete", show.lastObj);
		complete.text = "Mission complete";
		complete.gameObject.AddComponent<MissionCompleteDisplay>();
		Scene.obj("starLight", show.lastObj).AddComponent<StarLightRotate>();
		
		Scene.under(show.rateObj, click.rateYesPic, click.rateNoPic);
		Scene.text("rateText", show.rateObj).text = "Enjoying the ride? Rate us!";
	}
	
	/// <summary>
	/// The map root and its children: each trigger named after its class, the level objects they
	/// drive, a see-saw bucket and the ground "dimian".
	/// </summary>
	static void map(Controler c) {
		GameScene scene = Scene.make<GameScene>("map");
		GameObject map = scene.gameObject;
		c.ct_game.scene = scene;
		// 粒子都是 playOnAwake
		scene.snow.AddComponent<ParticleSystem>();
		scene.snow.AddComponent<SnowParticle>();
		
		CheckPointTrigger point = trigger<CheckPointTrigger>(map);
		point.checkPointTransform.position = new Vector3(0, 0, 50);
		TrafficLght light = point.displayObj.AddComponent<TrafficLght>();
		Scene.fill(light, "redFlare", "redFlare2", "greenFlare", "greenFlare2", "upObjMesh", "downObjMesh");
		meshes(light.upObj, light.downObj);
		
		trigger<BrakeTrigger>(map);
		trigger<HandleTrigger>(map);
		trigger<NitroTrigger>(map);
		trigger<TitlTrigger>(map);
		trigger<EndTrigger>(map);
		trigger<StopMotorTrigger>(map);
		trigger<DieTrigger>(map);
		trigger<SeaTrigger>(map);
		
		MoveObj moveObj = Scene.make<MoveObj>("MoveObj", map);
		moveObj.speed = 5;
		trigger<MoveObjTrigger>(map).moveObj = moveObj;
		trigger<FanTrigger>(map).fan = Scene.make<Fan>("Fan", map);
		trigger<ConcretepipeTrigger>(map).pipe = Scene.make<Concretepipe>("Concretepipe", map);
		
		// 一对风雪触发器共用一个风的粒子
		WindSnowTrigger start = trigger<WindSnowTrigger>(map, "WindSnowTriggerStart");
		WindSnowTrigger end = trigger<WindSnowTrigger>(map, "WindSnowTriggerEnd", "particle");
		start.particle.AddComponent<ParticleSystem>();
		start.isTriggerStart = true;
		start.windSnowTrigger = end;
		end.windSnowTrigger = start;
		end.particle = start.particle;
		start.force = end.force = 2;
		
		// 跷跷板：板 cf-ttd 在车前 3，重物 cf-sna 在板的远端上方
		GameObject bucket = Scene.obj("bucket|2700|10", map);
		bucket.AddComponent<TriggerBucket>();
		GameObject plate = Scene.obj("cf-ttd", bucket);
		plate.transform.position = new Vector3(0, 0, 3);
		plate.transform.localScale = new Vector3(1, 0.2f, 8);
		plate.AddComponent<MeshRenderer>();
		plate.AddComponent<BoxCollider>();
		GameObject weight = Scene.obj("cf-sna", bucket);
		weight.transform.position = new Vector3(0, 3, 6);
		weight.AddComponent<MeshRenderer>();
		meshes(weight);
		
		Scene.obj("dimian", map).AddComponent<BoxCollider>();
	}
	
	/// <summary>
	/// A trigger on the map, named after its class unless named; its BoxCollider is a trigger.
	/// </summary>
	static T trigger<T>(GameObject map, string name = null, params string[] skip) where T : Component {
		T t = Scene.make<T>(name ?? typeof(T).Name, map, skip);
		t.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		return t;
	}
	
	/// <summary>
	/// "Scene/Motor/Motor0".."Motor4": the body (layer motor) with its tuning, the centres of mass
	/// per speed level, the rider (layer biker), the dirt, and the parts CT_Motor takes off.
	/// </summary>
	public static void prefabs() {
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
			GameObject motor = Scene.obj("Motor" + i);
			motor.layer = 8;
			meshes(motor);
			motor.AddComponent<MeshRenderer>();
			BaseMotor tuning = motor.AddComponent<BaseMotor>();
			tuning.motorForkDrag = 1;
			tuning.forkInertia = new SoftJointLimit { limit = 0.1f };
			tuning.motorSupportAnthorX = 0;
			tuning.motorSupportAnthorY = -0.5f;
			tuning.motorSupportSpring = 100 + 20 * i;
			
			for(int j = 0; j < 4; j++) {
				piece(motor, "center" + j, 8, new Vector3(0, -0.1f * j, 0.05f * j));
			}
			GameObject biker = piece(motor, "biker", 9, new Vector3(0, 0.8f, 0));
			piece(biker, "Spine", 9, new Vector3(0, 1.2f, 0)).AddComponent<BoxCollider>();
			piece(motor, "backDirt", 8, new Vector3(0, 0, -0.75f)).AddComponent<ParticleSystem>();
			piece(motor, "frontDirt", 8, new Vector3(0, 0, 0.75f)).AddComponent<ParticleSystem>();
			
			meshes(piece(motor, "fork", 8, new Vector3(0, 0.6f, 0.6f)), piece(motor, "support", 8, new Vector3(0, 0.4f, -0.4f)));
			piece(motor, "frontWheel", 8, new Vector3(0, 0.35f, 0.75f));
			piece(motor, "backWheel", 8, new Vector3(0, 0.35f, -0.75f));
			piece(motor, "collider", 8, Vector3.zero).AddComponent<BoxCollider>().isTrigger = true;
			Resources.Register("Scene/Motor/Motor" + i, motor);
		}
	}
	
	static GameObject piece(GameObject parent, string name, int layer, Vector3 at) {
		GameObject go = Scene.obj(name, parent);
		go.layer = layer;
		go.transform.localPosition = at;
		return go;
	}
}
