// The host's part: builds a scene out of placeholder objects wired the way the editor scene would
// be. Engine scenes and art are not rebuilt: every engine-typed inspector field left empty gets a
// blank object named after the field, and each GUITexture its own rect on the 800x480 screen.
using System;
using System.Reflection;
using UnityEngine;

public static class Scene {
	
	static int cell;
	
	public static GameObject obj(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.AddComponent<Animation>();
		if(parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}
	
	public static T make<T>(string name, GameObject parent = null, params string[] skip) where T : Component {
		T c = obj(name, parent).AddComponent<T>();
		fill(c, skip);
		return c;
	}
	
	/// <summary>
	/// A picture in the next free cell of an 8 x 10 grid; a cell leaves room for the buttons'
	/// extra hit area.
	/// </summary>
	public static GUITexture pic(string name, GameObject parent = null) {
		GUITexture t = obj(name, parent).AddComponent<GUITexture>();
		int c = cell++ % 80;
		t.pixelInset = new Rect((c % 8) * 100 + 42, (c / 8) * 48 + 16, 16, 8);
		t.texture = new Texture2D { name = name };
		return t;
	}
	
	public static GUIText text(string name, GameObject parent = null) {
		return obj(name, parent).AddComponent<GUIText>();
	}
	
	/// <summary>
	/// Gives every empty public field of an engine type a blank placeholder named after it.
	/// </summary>
	public static void fill(Component c, params string[] skip) {
		foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if(Array.IndexOf(skip, f.Name) >= 0) {
				continue;
			}
			object value = f.GetValue(c);
			if(f.FieldType.IsArray) {
				Array array = value as Array;
				if(array == null) {
					continue;
				}
				for(int i = 0; i < array.Length; i++) {
					if(array.GetValue(i) == null) {
						array.SetValue(blank(f.FieldType.GetElementType(), f.Name + i, c.gameObject), i);
					}
				}
			}
			else if(value == null) {
				f.SetValue(c, blank(f.FieldType, f.Name, c.gameObject));
			}
		}
	}
	
	static object blank(Type type, string name, GameObject parent) {
		if(type == typeof(GameObject)) return obj(name, parent);
		if(type == typeof(Transform)) return obj(name, parent).transform;
		if(type == typeof(GUITexture)) return pic(name, parent);
		if(type == typeof(GUIText)) return text(name, parent);
		if(type == typeof(Animation)) return obj(name, parent).animation;
		if(type == typeof(Camera)) return obj(name, parent).AddComponent<Camera>();
		if(type == typeof(AnimationClip)) return new AnimationClip { name = name, length = 0.3f };
		if(type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D { name = name };
		if(type == typeof(Material)) return new Material { name = name };
		if(type == typeof(Mesh)) return new Mesh { name = name, vertices = new Vector3[4] };
		if(type == typeof(AnimationCurve)) return AnimationCurve.Linear(0, 0, 1, 1);
		return null;
	}
	
	/// <summary>
	/// Adds named clips of the given length to the object's animation, as the scene's art has them.
	/// </summary>
	public static void clips(GameObject go, float length, params string[] names) {
		foreach(string n in names) {
			go.animation.AddClip(new AnimationClip { name = n, length = length }, n);
		}
	}
	
	public static void under(GameObject parent, params Component[] items) {
		foreach(Component c in items) {
			c.transform.parent = parent.transform;
		}
	}
	
	public static void reset() {
		cell = 0;
	}
}
