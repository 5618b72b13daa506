// The example: plays the engine's part for the scripts in src/. It builds the game's levels,
// loads "main", runs frames of 1/60 s and reads typed commands, one a line, until
// quit, the end of its input, or the game quits. A file named as the first argument keeps the prefs.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const string Usage = "commands: click NAME, type NAME TEXT, press X Y, wait SECONDS, pause, show, quit";

	public static void Main(string[] args) {
		if (args.Length > 0)
			Engine.KeepPrefs(args[0]);
		Scenes.Register();
		Application.LoadLevel("main");
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1] : "";
			try {
				switch (words[0]) {
				case "click":
					Engine.Click(rest);
					break;
				case "type":
					Engine.Type(rest.Split(' ', 2)[0], rest.Contains(' ') ? rest.Split(' ', 2)[1] : "");
					break;
				case "press":
					Engine.Press(float.Parse(rest.Split(' ')[0]), float.Parse(rest.Split(' ')[1]));
					break;
				case "wait":
					Engine.Wait(float.Parse(rest));
					break;
				case "pause":
					Engine.Pause();
					break;
				case "show":
					Engine.Frame();
					Show();
					break;
				default:
					Console.WriteLine(Usage);
					break;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine(Usage);
			}
		}
	}

	// The level, then each active object, with its text or its toggle's state.
	static void Show() {
		Console.WriteLine("level: " + Engine.level);
		foreach (var go in Engine.objects.Where(o => o.activeInHierarchy)) {
			var toggle = go.GetComponent<Toggle>();
			string text = go.GetComponent<Text>()?.text ?? go.GetComponent<InputField>()?.text;
			Console.WriteLine(go.name + (text != null ? ": " + text : toggle != null ? (toggle.isOn ? ": on" : ": off") : ""));
		}
	}
}
