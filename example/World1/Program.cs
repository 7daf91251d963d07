// The engine's host part: loads World1 and plays it from commands, one a line from standard input.
//   N [KEY ...]    N frames of 1/60 s with those keys held (KeyCode names, Mouse0 for the left button)
//   touch A [B]    A and B (default kiwi) start touching as solid colliders; enter A [B]: as triggers
//   leave A [B]    the contact ends
//   show [A]       object A, or the active objects and the screen
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	class Contact
	{
		public GameObject a, b;
		public bool trigger;
	}

	static readonly List<Contact> contacts = new List<Contact>();

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start()
	{
		Engine.levelLoader = name =>
		{
			contacts.Clear();
			if (name != "World1") { Console.WriteLine("unknown level: " + name); return; }
			World1.Build();
			// The layout sets the kiwi's ground checker on the ground.
			contacts.Add(new Contact { a = Find("Groundchecker"), b = Find("Ground"), trigger = true });
		};
		Engine.LoadLevel("World1");
	}

	static GameObject Find(string name) => Engine.objects.Where(o => o.name == name).OrderBy(o => o.active ? 0 : 1).FirstOrDefault();

	static Collider ColliderOf(GameObject o) => o.GetComponent<Collider>() ?? o.AddComponent<Collider>();

	// While both objects are active, sends a contact message to the scripts on both, each with the other's collider.
	static void Message(Contact c, string phase)
	{
		if (!c.a.active || !c.b.active) return;
		foreach ((GameObject self, GameObject other) in new[] { (c.a, c.b), (c.b, c.a) })
		{
			if (c.trigger) self.SendMessage("OnTrigger" + phase, ColliderOf(other));
			else self.SendMessage("OnCollision" + phase, new Collision(ColliderOf(other)));
		}
	}

	static void Stay()
	{
		contacts.RemoveAll(c => c.a == null || c.b == null);
		foreach (Contact c in contacts.ToArray()) Message(c, "Stay");
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if (int.TryParse(w[0], out int frames))
		{
			List<KeyCode> keys = new List<KeyCode>();
			foreach (string k in w.Skip(1))
			{
				if (Enum.TryParse(k, true, out KeyCode key)) keys.Add(key);
				else Console.WriteLine("unknown key: " + k);
			}
			Input.Hold(keys);
			for (int n = 0; n < frames; n++) Engine.Frame(1 / 60f, Stay);
			return;
		}
		GameObject a = w.Length > 1 ? Find(w[1]) : null, b = w.Length > 2 ? Find(w[2]) : Find("kiwi");
		if (w[0] == "show" && w.Length == 1) { ShowScene(); return; }
		if (w.Length > 1 && a == null) { Console.WriteLine("unknown object: " + w[1]); return; }
		if (w.Length > 2 && b == null) { Console.WriteLine("unknown object: " + w[2]); return; }
		switch (w[0])
		{
			case "show":
				Show(a);
				return;
			case "touch":
			case "enter":
				if (a == null) break;
				Contact c = new Contact { a = a, b = b, trigger = w[0] == "enter" };
				contacts.Add(c);
				Message(c, "Enter");
				return;
			case "leave":
				if (a == null) break;
				Contact old = contacts.Find(x => (x.a == a && x.b == b) || (x.a == b && x.b == a));
				if (old == null) { Console.WriteLine($"no contact: {a.name} {b.name}"); return; }
				contacts.Remove(old);
				Message(old, "Exit");
				return;
		}
		Console.WriteLine("unknown command: " + line);
	}

	static void ShowScene()
	{
		Console.WriteLine("active: " + string.Join(", ", Engine.objects.Where(o => o.active).Select(o => o.name)));
		Console.WriteLine($"cursor: shown {Screen.showCursor}, locked {Screen.lockCursor}; ambient light {RenderSettings.ambientLight}");
		Console.WriteLine("gui: " + string.Join(" | ", GUI.drawn));
	}

	static string Text(object v) => v switch
	{
		null => "null",
		UnityEngine.Object o => o == null ? "null" : o.name,
		string s => "\"" + s + "\"",
		_ => v.ToString(),
	};

	static void Show(GameObject o)
	{
		Transform t = o.transform;
		Console.WriteLine($"{o.name} ({o.tag}): active {o.active}, position {t.position}, rotation {t.rotation.eulerAngles}, scale {t.localScale}");
		foreach (Component c in o.GetComponents().Where(c => !(c is Transform)))
		{
			List<string> values = new List<string>();
			for (Type type = c.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
				values.AddRange(type.GetFields(flags).Select(f => f.Name + " " + Text(f.GetValue(c))));
				values.AddRange(type.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + " " + Text(p.GetValue(c))));
			}
			Console.WriteLine($"  {c.GetType().Name}: {string.Join(", ", values)}");
		}
	}
}
