// Test helper: starts a scene as the start program does, on a fresh run and a saved game made
// for the test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game {
	
	/// <summary>
	/// A new run of the program (see boot), with the launch wait played.
	/// </summary>
	public static void start(string scene, params string[] saved) {
		boot(scene, saved);
		Host.Run(Platform.launchWaitTime + 1f);
	}
	
	/// <summary>
	/// A new run of the program: static state back to its first values, progress from a fresh save file holding the
	/// given "key=value" entries, then the scene loaded.
	/// </summary>
	public static void boot(string scene, params string[] saved) {
		PlayerPrefs.path = Path.GetTempFileName();
		reset();
		foreach(string kv in saved) {
			string[] p = kv.Split('=');
			int value;
			if(int.TryParse(p[1], out value)) {
				PlayerPrefs.SetInt(p[0], value);
			}
			else {
				PlayerPrefs.SetString(p[0], p[1]);
			}
		}
		Scenes.start(Scenes.index(scene));
	}
	
	/// <summary>
	/// The program started again on the same save file.
	/// </summary>
	public static void restart(string scene) {
		reset();
		Scenes.start(Scenes.index(scene));
		Host.Run(Platform.launchWaitTime + 1f);
	}
	
	static void reset() {
		Host.Reset();
		PhoneServices.reset();
		if(initial == null) {
			initial = new Dictionary<FieldInfo, object>();
			foreach(Type t in typeof(GameData).Assembly.GetTypes()) {
				foreach(FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if(!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters) {
						initial[f] = copy(f.GetValue(null));
					}
				}
			}
		}
		foreach(KeyValuePair<FieldInfo, object> field in initial) {
			field.Key.SetValue(null, copy(field.Value));
		}
	}
	
	/// <summary>
	/// The save entry that marks today's bonus as taken, so the menu opens on its main screen.
	/// </summary>
	public static string bonusTaken() {
		return "boundsDay=" + (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerDay);
	}
	
	static Dictionary<FieldInfo, object> initial;
	
	static object copy(object value) {
		Array array = value as Array;
		return array != null ? array.Clone() : value;
	}
	
	public static string run(params string[] lines) {
		string shown = "";
		foreach(string line in lines) {
			shown += Player.run(line);
		}
		return shown;
	}
	
	public static T the<T>() where T : Component {
		foreach(GameObject go in Host.objects) {
			T c = go.GetComponent<T>();
			if(c != null) {
				return c;
			}
		}
		return null;
	}
}
