// Test helper: starts a scene as the start program does, on a fresh run and a saved game made
// for the test.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game {
	
	/// <summary>
	/// A new run of the program: static state cleared, progress from a fresh save file holding the
	/// given "key=value" ints, then the scene loaded and the launch wait played.
	/// </summary>
	public static void start(string scene, params string[] saved) {
		Host.Reset();
		PhoneServices.reset();
		foreach(Type t in typeof(GameData).Assembly.GetTypes()) {
			foreach(FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if(!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters) {
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				}
			}
			if(t.TypeInitializer != null) {
				t.TypeInitializer.Invoke(null, null);
			}
		}
		PlayerPrefs.path = Path.GetTempFileName();
		foreach(string kv in saved) {
			string[] p = kv.Split('=');
			PlayerPrefs.SetInt(p[0], int.Parse(p[1]));
		}
		Scenes.start(Scenes.index(scene));
		Host.Run(Platform.lanuchWaitTime + 1f);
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
