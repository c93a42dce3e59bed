// Stand-in for the Unity engine's scene (not Unity itself): game objects, components, the frame
// loop, messages, triggers and visibility, with only the members that src/ and the player call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {

	public string name;

	public static void Destroy (Object o) {
		Engine.doomed.Add((GameObject)o);
	}

	/// <summary>
	/// Copies the object, its components with their field values and its children; the copy is
	/// active even when the prefab is kept inactive.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject copy = ((GameObject)original).Copy(null);
		copy.name = original.name + "(Clone)";
		copy.active = true;
		copy.transform.position = position;
		return copy;
	}
}

public class Component : Object {

	public GameObject gameObject;

	public Transform transform {
		get { return gameObject.transform; }
	}

	internal Component Clone () {
		return (Component)MemberwiseClone();
	}
}

public class MonoBehaviour : Component {

	internal bool started;
}

public class Transform : Component {

	internal Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Vector3 localEulerAngles;
	internal List<Transform> children = new List<Transform>();
	Transform parentTransform;

	/// <summary>
	/// The world position: children follow their parent.
	/// </summary>
	public Vector3 position {
		get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
		set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
	}

	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 world = position;
			if(parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if(value != null)
				value.children.Add(this);
			position = world;
		}
	}

	public Transform GetChild (int index) {
		return children[index];
	}
}

public class GameObject : Object {

	public string tag = "Untagged";
	public bool active = true;
	public Transform transform = new Transform();
	internal List<Component> components = new List<Component>();

	public GameObject (string name) {
		this.name = name;
		transform.gameObject = this;
		Engine.objects.Add(this);
	}

	public bool activeInHierarchy {
		get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public T AddComponent<T> () where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T GetComponent<T> () where T : Component {
		return (T)GetComponent(typeof(T));
	}

	public Component GetComponent (Type type) {
		return components.Find(c => type.IsInstanceOfType(c));
	}

	public Component GetComponent (string type) {
		return components.Find(c => c.GetType().Name == type);
	}

	public static GameObject Find (string name) {
		return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
	}

	public static GameObject[] FindGameObjectsWithTag (string tag) {
		return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public void SendMessage (string method) {
		SendMessage(method, null);
	}

	/// <summary>
	/// Calls the method, private ones too, on each component; a message that no component takes
	/// stops the run, so that nothing unjoined goes unseen.
	/// </summary>
	public void SendMessage (string method, object value) {
		if(!Call(method, value))
			throw new MissingMethodException(name + " has no receiver for " + method);
	}

	internal bool Call (string method, object value) {
		bool taken = false;
		foreach(Component c in components.ToArray())
			taken |= Engine.Send(c, method, value);
		return taken;
	}

	internal GameObject Copy (Transform parent) {
		GameObject copy = new GameObject(name);
		copy.tag = tag;
		copy.active = active;
		copy.transform.parent = parent;
		copy.transform.localPosition = transform.localPosition;
		copy.transform.localScale = transform.localScale;
		copy.transform.localEulerAngles = transform.localEulerAngles;
		foreach(Component c in components) {
			Component k = c.Clone();
			k.gameObject = copy;
			if(k is MonoBehaviour b)
				b.started = false;
			copy.components.Add(k);
		}
		foreach(Transform child in transform.children)
			child.gameObject.Copy(copy.transform);
		return copy;
	}
}

/// <summary>
/// The player's side of the engine: the scenes it registered, the frames it runs and the taps
/// it hands on.
/// </summary>
public static class Engine {

	public static List<GameObject> objects = new List<GameObject>();
	public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	internal static List<GameObject> doomed = new List<GameObject>();
	internal static string level;
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	public static void Run (float seconds) {
		for(int i = 0; i < Math.Round(seconds * 60); i++)
			Frame();
	}

	/// <summary>
	/// One frame of 1/60 s: Start once before the first Update, then Update, triggers,
	/// visibility, the end of destroyed objects and a level load.
	/// </summary>
	public static void Frame () {
		Time.deltaTime = Time.timeScale / 60;
		Time.time += Time.deltaTime;
		List<GameObject> all = new List<GameObject>(objects);
		foreach(GameObject g in all)
			foreach(Component c in g.components.ToArray())
				if(c is MonoBehaviour b && !b.started && g.activeInHierarchy) {
					b.started = true;
					Send(b, "Start", null);
				}
		foreach(GameObject g in all)
			foreach(Component c in g.components.ToArray())
				if(c is MonoBehaviour b && b.started && g.activeInHierarchy)
					Send(b, "Update", null);
		Touch();
		See();
		Flush();
		if(level != null) {
			objects.Clear();
			touching.Clear();
			scenes[level]();
			level = null;
		}
	}

	public static void Tap (GameObject g) {
		g.Call("OnMouseDown", null);
		g.Call("OnMouseUp", null);
		Flush();
	}

	/// <summary>
	/// Calls the method, private ones too, on one component, if it has one of that name.
	/// </summary>
	internal static bool Send (Component c, string method, object value) {
		MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if(m == null)
			return false;
		m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
		return true;
	}

	static void Touch () {
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		List<Collider> colliders = new List<Collider>();
		foreach(GameObject g in objects)
			if(g.activeInHierarchy && g.GetComponent<Collider>() != null)
				colliders.Add(g.GetComponent<Collider>());
		for(int i = 0; i < colliders.Count; i++)
			for(int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders[i], b = colliders[j];
				Vector3 d = a.transform.position - b.transform.position;
				if(Math.Abs(d.x) * 2 >= a.size.x + b.size.x || Math.Abs(d.y) * 2 >= a.size.y + b.size.y)
					continue;
				now.Add((a, b));
				if(touching.Contains((a, b)))
					continue;
				a.gameObject.Call("OnTriggerEnter", b);
				b.gameObject.Call("OnTriggerEnter", a);
			}
		touching = now;
	}

	static void See () {
		Camera camera = Camera.mainCamera;
		if(camera == null)
			return;
		float h = camera.orthographicSize, w = h * Screen.width / Screen.height;
		foreach(GameObject g in objects.ToArray()) {
			SpriteRenderer r = g.GetComponent<SpriteRenderer>();
			if(r == null || !g.activeInHierarchy)
				continue;
			Vector3 d = g.transform.position - camera.transform.position;
			bool inside = Math.Abs(d.x) <= w && Math.Abs(d.y) <= h;
			if(r.visible && !inside)
				g.Call("OnBecameInvisible", null);
			r.visible = inside;
		}
	}

	static void Flush () {
		foreach(GameObject g in doomed) {
			if(g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
			Drop(g.transform);
		}
		doomed.Clear();
	}

	static void Drop (Transform t) {
		objects.Remove(t.gameObject);
		foreach(Transform child in t.children)
			Drop(child);
	}
}

}
