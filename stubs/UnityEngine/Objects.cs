// A plain stand-in for the Unity engine: objects, components and the scene's scripts, with only what
// src/ and the host use.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;

	// A copy of the object with a copy of each component and its public field values, placed there and
	// joining the scene.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject source = (GameObject)original;
		GameObject copy = new GameObject(source.name + "(Clone)");
		copy.tag = source.tag;
		copy.layer = source.layer;
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		foreach (Component c in source.components) {
			Component n = copy.AddComponent(c.GetType());
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				f.SetValue(n, f.GetValue(c));
		}
		return copy;
	}

	public static void Destroy(Object obj) {
		Component c = obj as Component;
		if (c != null)
			c.gameObject.components.Remove(c);
		else if (obj != null)
			Engine.objects.Remove((GameObject)obj);
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public int layer;
	public readonly Transform transform;
	internal readonly List<Component> components = new List<Component>();
	internal bool started;

	// A new object joins the scene; Engine.Template makes one that stays out of it.
	public GameObject(string name) {
		this.name = name;
		transform = new Transform();
		transform.gameObject = this;
		Engine.objects.Add(this);
	}

	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

	internal Component AddComponent(Type type) {
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() where T : Component {
		foreach (Component c in components)
			if (c is T) return (T)c;
		return null;
	}

	// Calls the method of that name, private ones included, on each script of the object.
	public void SendMessage(string methodName) { Send(methodName, null); }

	internal void Send(string methodName, object arg) {
		foreach (Component c in components.ToArray()) {
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try {
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e) {
				// As in the engine, a script's exception is written out and the frame goes on.
				Console.WriteLine(e.InnerException);
			}
		}
	}

	public static GameObject Find(string name) {
		return Engine.objects.Find(o => o.name == name);
	}

	public static GameObject FindGameObjectWithTag(string tag) {
		return Engine.objects.Find(o => o.tag == tag);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }

	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
}

public class Behaviour : Component {
}

public class MonoBehaviour : Behaviour {
}

public class Transform : Component {
	Vector3 worldPosition;
	Transform parentTransform;
	readonly List<Transform> children = new List<Transform>();
	public Quaternion rotation = Quaternion.identity;

	// The position in the world; the children move with it.
	public Vector3 position {
		get { return worldPosition; }
		set {
			Vector3 delta = value - worldPosition;
			worldPosition = value;
			foreach (Transform child in children)
				child.position = child.position + delta;
		}
	}

	// Setting the parent keeps the world position.
	public Transform parent {
		get { return parentTransform; }
		set {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}
	}

	public void DetachChildren() {
		foreach (Transform child in children.ToArray())
			child.parent = null;
	}

	public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

	public void Translate(Vector3 translation, Space relativeTo) {
		position = position + (relativeTo == Space.World ? translation : rotation * translation);
	}
}

public class Camera : Behaviour {
	// The Camera of the first object in the scene tagged "MainCamera".
	public static Camera main {
		get {
			GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
			return o == null ? null : o.GetComponent<Camera>();
		}
	}
}

public class Animator : Behaviour {
	readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

	public void SetBool(string name, bool value) { bools[name] = value; }

	public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
}

public class AudioSource : Behaviour {
	public void Stop() { }

	public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + clip.name); }
}

public class AudioClip : Object {
}

public class AnimationClip : Object {
}

public class Collider : Component {
	public bool isTrigger;
}

// A box of this size around the object's position, kept square to the world axes.
public class BoxCollider : Collider {
	public Vector3 size = new Vector3(1, 1, 1);
}

public class Collision {
	public GameObject gameObject { get; internal set; }
}
}

namespace UnityEngine.UI {

public class Text : MonoBehaviour {
	public string text;
}
}
