using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh play does in Unity: the scripts' statics back at their initial
// values (as a domain reload leaves them), no saved values, the menu loaded, the output collected.
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		foreach (Type type in typeof(checkPoint).Assembly.GetTypes())
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			if (type.TypeInitializer != null)
				type.TypeInitializer.Invoke(null, null);
		}
		Host.Reset();
		Console.SetOut(output);
		Play.Start();
	}

	protected string Output { get { return output.ToString(); } }

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Play.Command(line);
	}

	// From the menu into a level, with the control picker answered; returns the level's bus.
	protected static checkPoint Enter(int level)
	{
		if (Application.loadedLevelName != "MainMenu")
			Run("Canvas Home", "wait 0.1");
		Run("Canvas LevelSelectionPanel", "LevelSelection LevelClicked " + level, "wait 0.3", "Canvas ControllSetting 0");
		return UnityEngine.Object.FindObjectOfType<checkPoint>();
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static string TextOf(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	// Puts the object where the named one stands, raised by up, and runs a frame.
	protected static void Move(Component mover, string name, float up = 0)
	{
		mover.transform.position = Find(name).transform.position + new Vector3(0, up, 0);
		Host.RunSeconds(Host.FrameTime);
	}

	// The bus over each marker of a zone, one frame each.
	protected static void Cross(checkPoint bus, string zone)
	{
		for (int j = 1; j <= 4; j++)
			Move(bus, zone + "_" + j, 2);
	}

	protected static int StarsShown()
	{
		return Scenes.stars.Count(s => s.enabled);
	}
}
