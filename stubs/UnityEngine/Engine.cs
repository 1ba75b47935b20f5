// A plain stand-in for the Unity engine: the scene, the frame, physics, input, time and the other
// static services that src/ calls, with the calls that the host makes to run them.
using System;
using System.Collections.Generic;

namespace UnityEngine {

// The host's side of the engine: the build settings, the scene and the frame.
public static class Engine {
	public static readonly Dictionary<int, Action> BuildSettings = new Dictionary<int, Action>();
	public static int loadedLevel = -1;
	internal static readonly List<GameObject> objects = new List<GameObject>();
	static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
	internal static int levelToLoad = -1;

	public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

	// A template (prefab): it stays out of the scene until Instantiate copies it in.
	public static GameObject Template(string name) {
		GameObject o = new GameObject(name);
		objects.Remove(o);
		return o;
	}

	public static void Frame() {
		List<GameObject> fresh = objects.FindAll(o => !o.started);
		foreach (GameObject o in fresh) o.started = true;
		foreach (GameObject o in fresh) o.Send("Awake", null);
		foreach (GameObject o in fresh) o.Send("Start", null);
		Physics.Step();
		foreach (GameObject o in objects.ToArray()) o.Send("Update", null);
		GUI.labels.Clear();
		foreach (GameObject o in objects.ToArray()) o.Send("OnGUI", null);
		Time.time += Time.deltaTime;
		Time.timeSinceLevelLoad += Time.deltaTime;
		Input.down.Clear();
		if (levelToLoad >= 0) Load(levelToLoad);
	}

	// The scene's objects are gone and the scene registered under that index is built.
	public static void Load(int index) {
		levelToLoad = -1;
		objects.Clear();
		touching.Clear();
		Time.timeSinceLevelLoad = 0;
		loadedLevel = index;
		BuildSettings[index]();
	}

	internal static void Touch(Collider a, Collider b, bool overlap) {
		Tuple<Collider, Collider> pair = Tuple.Create(a, b);
		if (!overlap) {
			touching.Remove(pair);
		}
		else if (a.isTrigger || b.isTrigger) {
			a.gameObject.Send("OnTriggerStay", b);
			b.gameObject.Send("OnTriggerStay", a);
		}
		else if (touching.Add(pair)) {
			a.gameObject.Send("OnCollisionEnter", new Collision { gameObject = b.gameObject });
			b.gameObject.Send("OnCollisionEnter", new Collision { gameObject = a.gameObject });
		}
	}
}

public static class Application {
	// The load comes at the end of the frame; an index not in the build settings leaves the scene.
	public static void LoadLevel(int index) {
		if (Engine.BuildSettings.ContainsKey(index))
			Engine.levelToLoad = index;
		else
			Console.WriteLine("Error: scene " + index + " couldn't be loaded because it is not in the build settings.");
	}
}

public static class Physics {
	static List<BoxCollider> Boxes() {
		List<BoxCollider> boxes = new List<BoxCollider>();
		foreach (GameObject o in Engine.objects)
			foreach (Component c in o.components)
				if (c is BoxCollider) boxes.Add((BoxCollider)c);
		return boxes;
	}

	static void Bounds(BoxCollider box, out Vector3 min, out Vector3 max) {
		Vector3 half = box.size * 0.5f;
		min = box.transform.position - half;
		max = box.transform.position + half;
	}

	internal static void Step() {
		List<BoxCollider> boxes = Boxes();
		for (int i = 0; i < boxes.Count; i++)
			for (int j = i + 1; j < boxes.Count; j++) {
				Vector3 amin, amax, bmin, bmax;
				Bounds(boxes[i], out amin, out amax);
				Bounds(boxes[j], out bmin, out bmax);
				bool overlap = amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
				Engine.Touch(boxes[i], boxes[j], overlap);
			}
	}

	// The nearest box that the ray meets within maxDistance, passing over boxes that hold its origin.
	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
		hitInfo = new RaycastHit();
		float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
		float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
		foreach (BoxCollider box in Boxes()) {
			Vector3 min, max;
			Bounds(box, out min, out max);
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float near = 0, far = maxDistance;
			bool inside = true;
			for (int k = 0; k < 3; k++) {
				inside &= lo[k] <= o[k] && o[k] <= hi[k];
				if (d[k] == 0) {
					if (o[k] < lo[k] || o[k] > hi[k]) far = -1;
					continue;
				}
				float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (!inside && near <= far && (hitInfo.collider == null || near < hitInfo.distance)) {
				hitInfo.distance = near;
				hitInfo.collider = box;
			}
		}
		return hitInfo.collider != null;
	}
}

public static class Time {
	public const float deltaTime = 1f / 60;
	public static float time;
	public static float timeSinceLevelLoad;
}

public static class Input {
	static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
	internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

	public static float GetAxis(string axisName) { float v; axes.TryGetValue(axisName, out v); return v; }
	public static bool GetKey(KeyCode key) { return held.Contains(key); }
	public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

	public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

	public static void SetKey(KeyCode key, bool pressed) {
		if (pressed && held.Add(key)) down.Add(key);
		if (!pressed) held.Remove(key);
	}
}

public static class Random {
	static readonly System.Random random = new System.Random();

	public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
}

public static class GUI {
	// What OnGUI drew this frame, for the host to show.
	public static readonly List<Tuple<Rect, string>> labels = new List<Tuple<Rect, string>>();

	public static void Label(Rect position, string text) { labels.Add(Tuple.Create(position, text)); }
}
}
