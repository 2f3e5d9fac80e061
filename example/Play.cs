using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays a typed play script, one command a line: "<object> <method> [arg]" sends the message to
// the active object of that name (a button press), "wait <seconds>" runs frames, "show" prints
// what the player sees. Lines starting with # are comments.
public static class Play
{
	public static void Main(string[] args)
	{
		Start();
		foreach (string line in File.ReadLines(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "play.txt")))
			if (!Host.Quit)
				Command(line);
	}

	// Registers the scenes and loads the menu, as the host does at launch.
	public static void Start()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Host.RunSeconds(Host.FrameTime);
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		Console.WriteLine("> " + line.Trim());
		if (words[0] == "wait")
			Host.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (words[0] == "show")
			Show();
		else if (GameObject.Find(words[0]) is GameObject target)
			target.SendMessage(words[1], words.Length > 2 ? Argument(words[2]) : null);
		else
			Console.WriteLine("No active object " + words[0]);
	}

	static object Argument(string word)
	{
		int number;
		bool flag;
		if (int.TryParse(word, out number))
			return number;
		return bool.TryParse(word, out flag) ? flag : word;
	}

	// The active texts, the level buttons, the open panels, the bus and the route stage.
	static void Show()
	{
		Console.WriteLine("  scene " + Application.loadedLevelName);
		foreach (Text text in Scenes.texts.Where(t => t.gameObject.activeInHierarchy && t.text != ""))
			Console.WriteLine("  " + text.transform.parent.name + "/" + text.name + ": " + text.text);
		foreach (Button button in Scenes.levelButtons.Where(b => b.gameObject.activeInHierarchy && b.interactable))
			Console.WriteLine("  " + button.name + " unlocked, stars " + Enumerable.Range(1, 3).Count(j => button.transform.FindChild("star" + j).GetComponent<Image>().enabled));
		if (Scenes.levelButtons.Any(b => b.gameObject.activeInHierarchy))
			Console.WriteLine("  locked levels: " + Scenes.levelButtons.Count(b => !b.interactable));
		if (Scenes.stars.Any(s => s.gameObject.activeInHierarchy))
			Console.WriteLine("  stars: " + Scenes.stars.Count(s => s.enabled));
		string open = string.Join(", ", Scenes.panels.Where(p => p.activeInHierarchy).Select(p => p.name));
		Console.WriteLine("  open panels: " + (open == "" ? "none" : open));
		checkPoint bus = UnityEngine.Object.FindObjectOfType<checkPoint>();
		if (bus != null)
		{
			Console.WriteLine("  bus at " + bus.transform.position + ", stage " + RayCastTesting.routeStage);
			GameObject[] passengers = Host.ActiveObjects().Where(go => go.tag == "public").ToArray();
			int dropped = passengers.Count(p => p.name.EndsWith("(Clone)"));
			Console.WriteLine("  passengers waiting " + (passengers.Length - dropped) + ", dropped off " + dropped);
		}
	}
}
