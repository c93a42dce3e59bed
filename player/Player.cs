// The start: does the Unity player's part and no more. It loads the boot scene, which holds
// SetResol, builds Scene0 when the game loads it, and then reads commands, one a line:
// `wait S` runs S seconds of frames, `list` prints the active objects, `tap N` taps object N of
// that list, and `quit` or the end of the input stops it.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Player {

	public static void Boot () {
		Time.time = 0;
		Time.timeScale = 1;
		Engine.objects.Clear();
		Engine.scenes["Scene0"] = Scene0.Build;
		new GameObject("Boot").AddComponent<SetResol>();
		Engine.Frame();
		Engine.Frame();
	}

	public static void Main () {
		Boot();
		string line;
		while((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			List<GameObject> shown = Engine.objects.FindAll(g => g.activeInHierarchy);
			if(words.Length == 2 && words[0] == "wait")
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if(words.Length == 2 && words[0] == "tap")
				Engine.Tap(shown[int.Parse(words[1])]);
			else if(words.Length == 1 && words[0] == "list")
				for(int i = 0; i < shown.Count; i++) {
					TextMesh text = shown[i].GetComponent<TextMesh>();
					Console.WriteLine(i + " " + shown[i].name + " " + shown[i].tag + " " + shown[i].transform.position + (text == null ? "" : " \"" + text.text + "\""));
				}
			else
				Console.WriteLine("commands: wait S, list, tap N, quit");
		}
	}
}
