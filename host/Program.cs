// The start program (the host's part): loads a scene by index or name, runs its frames and takes
// typed commands from a file or standard input, printing the screen on "show".
using System;
using System.IO;
using UnityEngine;

public static class Program {
	
	public static int Main(string[] args) {
		string scene = "menu";
		TextReader input = Console.In;
		for(int i = 0; i < args.Length; i++) {
			if(args[i] == "--prefs") {
				PlayerPrefs.path = args[++i];
			}
			else if(File.Exists(args[i])) {
				input = File.OpenText(args[i]);
			}
			else {
				scene = args[i];
			}
		}
		Scenes.start(Scenes.index(scene));
		Host.Run(Platform.launchWaitTime + 1f);
		string line;
		while(!Host.quit && (line = input.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			try {
				Console.Write(Player.run(line));
			}
			catch(Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
		Console.WriteLine(Host.quit ? "(quit)" : "(end of input)");
		return 0;
	}
}
