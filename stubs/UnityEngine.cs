// A stand-in for the Unity engine, which is not rebuilt here: it holds only what the game's scripts
// and its example call, so that the scripts build and run. Sounds, levels and quitting are written
// to standard output, as nothing else can be heard or seen here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public static implicit operator bool(Object thing) {
		return !ReferenceEquals(thing, null);
	}

	// A copy of the original's GameObject, with copies of its scripts, put into the scene.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject source = ((Component)original).gameObject;
		GameObject copy = new GameObject(source.name + "(Clone)");
		copy.transform.position = position;
		copy.transform.eulerAngles = rotation.eulerAngles;
		copy.transform.localScale = source.transform.localScale;
		foreach (Component part in source.components) {
			if (part is Transform) continue;
			Component clone = (Component)part.MemberwiseClone();
			clone.gameObject = copy;
			copy.components.Add(clone);
		}
		return copy.components.Find(part => part.GetType() == original.GetType());
	}
}

public class GameObject : Object {
	// The objects in the scene; a new GameObject joins it, and a prefab is taken out by the host.
	public static readonly List<GameObject> scene = new List<GameObject>();
	public string name;
	internal readonly List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		AddComponent(typeof(Transform));
		scene.Add(this);
	}

	public Transform transform { get { return GetComponent<Transform>(); } }
	public GameObject gameObject { get { return this; } }

	public static GameObject Find(string name) {
		return scene.Find(thing => thing.name == name);
	}

	public Component AddComponent(Type type) {
		Component part = (Component)Activator.CreateInstance(type);
		part.gameObject = this;
		components.Add(part);
		return part;
	}

	public T GetComponent<T>() where T : Component {
		return (T)components.Find(part => part is T);
	}

	// Calls the method of that name on every script of this object, as the engine does.
	public void SendMessage(string methodName, object value = null) {
		foreach (Component part in components.ToArray()) {
			MethodInfo method = part is MonoBehaviour ? part.GetType().GetMethod(methodName) : null;
			if (method != null) method.Invoke(part, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
}

public class MonoBehaviour : Component {
}

public class Collider : Component {
}

public class Transform : Component {
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Vector3 eulerAngles;
	public Transform parent;

	public Quaternion rotation { get { return new Quaternion { eulerAngles = eulerAngles }; } }

	// Turns to face the target: the pitch about x (up is negative) and the yaw about y, in degrees.
	public void LookAt(Transform target) {
		Vector3 way = target.position - position;
		double flat = Math.Sqrt(way.x * way.x + way.z * way.z);
		eulerAngles = new Vector3((float)(-Math.Atan2(way.y, flat) * 180 / Math.PI), (float)(Math.Atan2(way.x, way.z) * 180 / Math.PI), 0);
	}
}

public class AudioSource : Component {
	float end; // the game time at which the clip, one second long, has played out

	public bool isPlaying { get { return Time.time < end; } }

	public void Play() {
		end = Time.time + 1;
		Console.WriteLine("sound: " + gameObject.name);
	}
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) {
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator -(Vector3 a, Vector3 b) {
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}
}

public struct Quaternion {
	public Vector3 eulerAngles;
}

public struct Rect {
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
}

public class GUIStyle {
}

public static class Time {
	public static float deltaTime = 1f / 60;
	public static float time; // the game time that sounds run on, moved on by the host each frame
}

public static class Screen {
	public static int width = 1024, height = 768;
	public static bool showCursor = true;
}

public static class Input {
	// What the host holds down or clicks this frame; a click is measured from the screen's top left.
	public static readonly HashSet<string> held = new HashSet<string>();
	public static Vector3? click;

	public static bool GetKey(string name) {
		return held.Contains(name);
	}
}

public static class GUI {
	public static bool Button(Rect position, string text, GUIStyle style) {
		return Input.click is Vector3 at && at.x >= position.x && at.x < position.x + position.width
			&& at.y >= position.y && at.y < position.y + position.height;
	}
}

public static class Application {
	public static string loadedLevelName;
	public static bool quit;

	public static void LoadLevel(string name) {
		loadedLevelName = name;
		Console.WriteLine("level: " + name);
	}

	public static void Quit() {
		quit = true;
		Console.WriteLine("quit");
	}
}
}
