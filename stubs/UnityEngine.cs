// A plain stand-in of the Unity engine: the members the scripts call, and Engine, which runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
	public static readonly List<GameObject> objects = new ();
	public static Action<string> buildLevel;

	// A frame: Start before a behaviour's first Update, then Update, then OnGUI.
	public static void Step (float seconds) {
		Time.unscaledDeltaTime = seconds;
		Time.realtimeSinceStartup += seconds;
		foreach (var b in Behaviours ().Where (b => !b.started)) {
			b.started = true;
			Call (b, "Start");
		}
		foreach (var method in new[] { "Update", "OnGUI" })
			foreach (var b in Behaviours ().Where (b => b.started))
				Call (b, method);
	}

	static IEnumerable<MonoBehaviour> Behaviours () => objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();

	// Calls a method by name, private too; a script's exception is printed.
	internal static void Call (Component c, string name, object value = null) {
		var m = c.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try {
			if (!c.destroyed && m != null)
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { value });
		} catch (TargetInvocationException e) {
			Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
		}
	}
}

public class Object {
	public string name;
	internal bool destroyed, kept;

	/// <summary>
	/// Destruction happens at once here, removing the object before the call returns; Unity delays
	/// it until after the current Update loop.
	/// </summary>
	public static void Destroy (Object o) {
		o.destroyed = true;
		if (o is GameObject g) {
			Engine.objects.Remove (g);
			g.components.ForEach (c => c.destroyed = true);
		} else if (o is Component c)
			c.gameObject.components.Remove (c);
	}

	public static void DontDestroyOnLoad (Object o) => o.kept = true;
}

public class GameObject : Object {
	public string tag = "Untagged";
	public readonly Transform transform;
	internal readonly List<Component> components = new ();

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		Engine.objects.Add (this);
	}

	public T AddComponent<T> () where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add (c);
		Engine.Call (c, "Awake");
		return c;
	}

	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

	/// <summary>
	/// A message that no component handles is dropped silently here, while Unity's SendMessage by
	/// default logs an error for a missing receiver.
	/// </summary>
	public void SendMessage (string method, object value = null) => components.ToList ().ForEach (c => Engine.Call (c, method, value));

	public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name);

	public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.Where (o => o.tag == tag).ToArray ();
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Camera camera => gameObject.GetComponent<Camera> ();
}

public class MonoBehaviour : Component {
	internal bool started;

	public static void print (object message) => Console.WriteLine (message);
}

public class Transform : Component {
	public Vector3 position;
}

public class Camera : Component {
	public float aspect;
}

public class SpriteRenderer : Component {
	public bool enabled = true;
}

public class Collider2D : Component {
}

public class Sprite : Object {
}

// No sound device: a source stops once its track's length of real time has passed.
public class AudioSource : Component {
	public float length;
	float end = float.NegativeInfinity;

	public void Play () => end = Time.realtimeSinceStartup + length;

	public bool isPlaying => Time.realtimeSinceStartup < end;
}

public class Texture2D : Object {
	public Texture2D (int width, int height) {
	}

	/// <summary>
	/// SetPixel ignores its arguments here; Unity's stores the color, which shows after Apply.
	/// </summary>
	public void SetPixel (int x, int y, Color color) {
	}
}

public static class GUI {
	public static Color color;

	// No renderer: nothing is drawn.
	public static void DrawTexture (Rect position, Texture2D image) {
	}
}

public static class Screen {
	/// <summary>
	/// The screen size is fixed here; in Unity it reports the actual display.
	/// </summary>
	public static int width = 1024, height = 576;
}

public static class Time {
	public static float timeScale = 1, unscaledDeltaTime, realtimeSinceStartup;
	public static float deltaTime => unscaledDeltaTime * timeScale;
}

public static class Application {
	public static string loadedLevelName;
	public static bool hasQuit;

	public static void Quit () => hasQuit = true;

	// Unloads all that DontDestroyOnLoad did not keep; the host builds the level.
	public static void LoadLevel (string name) {
		Engine.objects.Where (o => !o.kept).ToList ().ForEach (Object.Destroy);
		loadedLevelName = name;
		Engine.buildLevel (name);
	}
}

public struct Vector2 {
	public float x, y;
}

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

	public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color {
	public float r, g, b, a;

	public Color (float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}

public struct Rect {
	/// <summary>
	/// The Rect constructor discards its values here, unlike Unity's, which keeps them.
	/// </summary>
	public Rect (float x, float y, float width, float height) {
	}
}
