// The host's part: typed input as a player gives it, one command a line, fed to the engine
// stand-in's Input, and the screen printed as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player {
	
	public const string HELP = "commands: click NAME | drag NAME DX DY | clickat X Y | key KEY | hold KEY | release KEY"
		+ " | wait SECONDS | enter|stay|leave TRIGGER [BY] | show | quit";
	
	/// <summary>
	/// The active object of that name (the last one made, as a new screen lies on top).
	/// </summary>
	public static GameObject find(string name) {
		GameObject go = Host.objects.LastOrDefault(o => o.name == name && o.active);
		if(go == null) {
			throw new ArgumentException("no active object named " + name);
		}
		return go;
	}
	
	static Vector3 center(GameObject go) {
		BaseButton button = go.GetComponent<BaseButton>();
		Rect r = button != null ? button.rect : go.guiTexture.GetScreenRect();
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}
	
	static void press(Vector3 at, bool held) {
		Host.SetMouse(at, held);
		Host.Frame();
	}
	
	public static void click(string name) {
		Vector3 at = center(find(name));
		press(at, true);
		press(at, false);
	}
	
	/// <summary>
	/// Press on the area, move by dx, dy over five frames, release.
	/// </summary>
	public static void drag(string name, float dx, float dy) {
		Vector3 at = center(find(name));
		press(at, true);
		for(int i = 1; i <= 5; i++) {
			press(at + new Vector3(dx * i / 5, dy * i / 5, 0), true);
		}
		press(at + new Vector3(dx, dy, 0), false);
	}
	
	/// <summary>
	/// A click at GUI coordinates (origin top left), as OnGUI screens take it.
	/// </summary>
	public static void clickAt(float x, float y) {
		Vector3 at = new Vector3(x, Screen.height - y, 0);
		press(at, true);
		press(at, false);
	}
	
	public static void key(string name) {
		Host.PressKey(parseKey(name));
		Host.Frame();
		Host.Frame();
	}
	
	static KeyCode parseKey(string name) {
		return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
	}
	
	/// <summary>
	/// The physics' report of a contact: both objects get the trigger and collision messages.
	/// By default the bike's collider (the part that meets triggers) touches the named object.
	/// </summary>
	public static void touch(string phase, string name, string by) {
		GameObject target = find(name);
		GameObject other = find(by ?? "collider");
		send(target, other, phase);
		send(other, target, phase);
		Host.Frame();
	}
	
	static void send(GameObject to, GameObject from, string phase) {
		to.SendMessage("OnTrigger" + phase, from.GetComponent<Collider>());
		to.SendMessage("OnCollision" + phase, new Collision(from, Vector3.up, from.transform.position));
	}
	
	static float num(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// Runs one command line; returns what it prints.
	/// </summary>
	public static string run(string line) {
		string[] w = line.Split(new[] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0 || w[0].StartsWith("#")) {
			return "";
		}
		switch(w[0]) {
		case "click": click(w[1]); break;
		case "drag": drag(w[1], num(w[2]), num(w[3])); break;
		case "clickat": clickAt(num(w[1]), num(w[2])); break;
		case "key": key(w[1]); break;
		case "hold": Host.HoldKey(parseKey(w[1]), true); Host.Frame(); break;
		case "release": Host.HoldKey(parseKey(w[1]), false); Host.Frame(); break;
		case "wait": Host.Run(num(w[1])); break;
		case "enter": touch("Enter", w[1], w.Length > 2 ? w[2] : null); break;
		case "stay": touch("Stay", w[1], w.Length > 2 ? w[2] : null); break;
		case "leave": touch("Exit", w[1], w.Length > 2 ? w[2] : null); break;
		case "show": return Host.ScreenText();
		case "quit": Application.Quit(); break;
		default: return HELP + "\n";
		}
		return "";
	}
}
