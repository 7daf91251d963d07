// Stand-in for the Unity engine's player loop and its static services (time, input, screen,
// levels, log). A host builds the objects, holds the keys, reports contacts and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Space, Return, E, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static Vector3 mousePosition => Vector3.zero;

		// The host's keys for the next frames; they count as newly pressed in the first of them.
		public static void Hold(IEnumerable<KeyCode> keys)
		{
			held = new HashSet<KeyCode>(keys);
			before = new HashSet<KeyCode>();
		}

		internal static void Advance()
		{
			down = new HashSet<KeyCode>(held.Except(before));
			before = new HashSet<KeyCode>(held);
		}

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKey(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && GetKeyDown(KeyCode.Mouse0);
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
		public static bool lockCursor;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		// The level is built at the end of the frame by the host's loader.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
	}

	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float t)> destroyQueue = new List<(Object, float)>();
		internal static string pendingLevel;

		// Builds a level by name; given by the host.
		public static Action<string> levelLoader;

		static IEnumerable<MonoBehaviour> Running() =>
			objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.gameObject.active && b.enabled && !b.destroyed && !b.gameObject.destroyed);

		// Empties the scene and builds the named level.
		public static void LoadLevel(string name)
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			levelLoader(name);
		}

		// One frame: time, keys, Start, contacts, physics motion, Update, coroutines, OnGUI, Destroys, level.
		public static void Frame(float deltaTime, Action contacts)
		{
			Time.deltaTime = deltaTime;
			Time.frameCount++;
			Input.Advance();
			foreach (MonoBehaviour b in Running().Where(b => !b.started))
			{
				b.started = true;
				if (b.Call("Start") is IEnumerator routine) b.StartCoroutine(routine);
			}
			contacts?.Invoke();
			foreach (Rigidbody r in objects.Where(o => o.active).Select(o => o.rigidbody).Where(r => r != null))
				r.transform.position += r.velocity * deltaTime;
			foreach (MonoBehaviour b in Running().Where(b => b.started)) b.Call("Update");
			foreach (MonoBehaviour b in Running()) b.RunCoroutines();
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Running()) b.Call("OnGUI");
			for (int i = 0; i < destroyQueue.Count; i++) destroyQueue[i] = (destroyQueue[i].obj, destroyQueue[i].t - deltaTime);
			foreach ((Object o, float t) in destroyQueue.Where(d => d.t <= 0).ToArray()) Remove(o);
			destroyQueue.RemoveAll(d => d.t <= 0);
			if (pendingLevel != null) LoadLevel(pendingLevel);
		}

		static void Remove(Object o)
		{
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject g = (GameObject)o;
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
			g.transform.parent = null;
			g.destroyed = true;
			objects.Remove(g);
		}
	}
}
