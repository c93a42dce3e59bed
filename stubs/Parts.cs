// Stand-in for the Unity engine's renderers, sound, camera, colliders, settings and levels (not
// Unity itself), with only the members that src/ and the player call. There is no audio device
// here: a clip that plays prints its name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

public class Sprite : Object {
}

public class AudioClip : Object {
}

public class TextMesh : Component {

	public string text;
}

public class SpriteRenderer : Component {

	public Sprite sprite;
	public Color color = new Color(1, 1, 1, 1);
	internal bool visible;
}

public class Collider : Component {

	public Vector3 size;
}

public class AudioSource : Component {

	public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
		Console.WriteLine("plays " + clip.name);
	}
}

/// <summary>
/// An orthographic view centred on the camera, orthographicSize high on either side.
/// </summary>
public class Camera : Component {

	public float orthographicSize;

	public static Camera mainCamera {
		get {
			GameObject g = Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent<Camera>() != null);
			return g == null ? null : g.GetComponent<Camera>();
		}
	}
}

public static class Screen {

	public static int width;
	public static int height;

	public static void SetResolution (int width, int height, bool fullscreen) {
		Screen.width = width;
		Screen.height = height;
	}
}

public static class Application {

	/// <summary>
	/// The scene of that name, as the player registered it, replaces this one at the frame's end.
	/// </summary>
	public static void LoadLevel (string name) {
		Engine.level = name;
	}
}

/// <summary>
/// Kept in a file in the working directory, so values outlive a run.
/// </summary>
public static class PlayerPrefs {

	const string file = "PlayerPrefs.txt";

	static Dictionary<string, int> Load () {
		Dictionary<string, int> prefs = new Dictionary<string, int>();
		if(File.Exists(file))
			foreach(string line in File.ReadAllLines(file))
				prefs[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
		return prefs;
	}

	public static int GetInt (string key) {
		Load().TryGetValue(key, out int value);
		return value;
	}

	public static void SetInt (string key, int value) {
		Dictionary<string, int> prefs = Load();
		prefs[key] = value;
		List<string> lines = new List<string>();
		foreach(KeyValuePair<string, int> pref in prefs)
			lines.Add(pref.Key + "=" + pref.Value);
		File.WriteAllLines(file, lines);
	}
}

}
