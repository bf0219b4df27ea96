// The host's part: the game's scenes by index, built as placeholder objects (see Scene), and the
// assets that Resources.Load names.
using System;
using UnityEngine;

public static class Scenes {
	
	public static readonly string[] names = {"menu", "race", "loading", "levelup", "clips", "list"};
	
	public static int index(string name) {
		int i = Array.IndexOf(names, name);
		return i >= 0 ? i : int.Parse(name);
	}
	
	public static void start(int index) {
		Host.sceneLoader = load;
		Host.LoadScene(index);
	}
	
	static void load(int index) {
		Scene.reset();
		assets();
		switch(index) {
		case 0: MenuScene.build(); break;
		case 1: RaceScene.build(); break;
		case 2: loading(); break;
		case 3: Scene.make<LevelUpLogic>("LevelUpLogic"); break;
		case 4: clipParser(); break;
		case 5: list(); break;
		}
	}
	
	static void assets() {
		foreach(string n in Enum.GetNames(typeof(Audio.STATE_AUDIO_NAME))) {
			Resources.Register("Sound/" + n, new AudioClip { name = n });
		}
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
			Resources.Register("Sound/MOTOR_BOOM_" + i, new AudioClip { name = "MOTOR_BOOM_" + i });
		}
		foreach(string n in new[] {"RedFlare", "GreenFlare"}) {
			GameObject flare = new GameObject(n);
			flare.AddComponent<LensFlare>();
			Resources.Register("Scene/Particle/" + n, flare);
		}
		foreach(string n in new[] {"MotorFrontWheel", "MotorNormal", "MotorIce", "MotorMarsh"}) {
			Resources.Register("Scene/Physics/" + n, new PhysicMaterial { name = n });
		}
		MenuScene.prefabs();
		RaceScene.prefabs();
	}
	
	/// <summary>
	/// The loading scene: MiddleUI frees the last scene and has LoadingUI load the one asked for.
	/// </summary>
	static void loading() {
		LoadingUI loadingUi = Scene.make<LoadingUI>("LoadingUI");
		Scene.make<MiddleUI>("MiddleUI").loadingUi = loadingUi;
	}
	
	/// <summary>
	/// The clip data parser on a rider rig; each pose clip ends with the event that reads it.
	/// </summary>
	static void clipParser() {
		GameObject rider = Scene.obj("rider");
		GameObject hips = Scene.obj("Hips", rider);
		GameObject spine = Scene.obj("Spine", hips);
		Scene.obj("Head", spine);
		Scene.obj("LeftLeg", hips);
		Scene.obj("RightLeg", hips);
		string[] clips = {"stand", "air_back", "air_forerake", "ground_back", "ground_forerake"};
		string[] events = {"parseStandDataOver", "parseAirBackDataOver", "parseAirForerakeOver", "parseGroundBackDataOver", "parseGroundForerakeOver"};
		for(int i = 0; i < clips.Length; i++) {
			AnimationClip clip = new AnimationClip { name = clips[i], length = 1f };
			if(i == 0) {
				clip.AddEvent(new AnimationEvent { time = 0f, functionName = "parseDataStart" });
			}
			clip.AddEvent(new AnimationEvent { time = 1f, functionName = events[i] });
			rider.animation.AddClip(clip, clips[i]);
		}
		rider.AddComponent<ParseClipData>();
	}
	
	/// <summary>
	/// The scrolling list: five buttons on a list area that takes drags.
	/// </summary>
	static void list() {
		ListUILogic logic = Scene.make<ListUILogic>("ListUILogic", null, "parent");
		logic.parent = Scene.obj("parent");
		GUITexture area = Scene.pic("listparent", logic.parent);
		area.pixelInset = new Rect(0, 100, 800, 100);
		for(int i = 0; i < 5; i++) {
			Scene.pic("list" + i, logic.parent).pixelInset = new Rect(40 + i * 160, 130, 80, 40);
		}
	}
}
