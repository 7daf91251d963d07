// Runs World1 as the example builds it, through the example's own commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Console.SetOut(log);
		Host.Start();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	// Past the title screen, with the kiwi in play.
	protected static void Begin() => Run("1 Space", "1");

	protected static GameObject Obj(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

	protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();

	protected static KiwiScript Kiwi => Get<KiwiScript>("kiwi");

	protected static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
}
