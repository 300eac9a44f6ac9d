// The host, in the place of Unity's player and scene files: it lays out each scene and plays the
// player's typed actions, one a line, each for a frame of 0.1 s.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Open("menu");
		for (string line; (line = Console.ReadLine()) != null;)
			Act(line);
	}

	public static void Open(string scene)
	{
		// The list is set again on every Open. A scene's buildIndex is its place in this list, so
		// menu is 0 and Level1 is 2, and a name missing from it gets -1 from Array.IndexOf.
		Engine.buildList = "menu,levelselect,Level1,Level2,Level3,Level4,Level5,Level6,Level7,Level8,Level9,Level10,Multiplayer demo,quit,scene1,scene2,scene3,scene4,scene5,scene6,scene7,scene8,scene9,scene10".Split(',');
		Engine.layOut = LayOut;
		// Load clears all objects and routines, calls LayOut to build the new scene, then wakes
		// its scripts before any frame runs.
		Engine.Load(scene);
	}

	static void LayOut(string scene)
	{
		var camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		var manager = new GameObject(scene + " manager");
		if (scene == "menu" || scene == "levelselect")
		{
			var overlay = new GameObject("loading");
			overlay.AddComponent<CanvasGroup>();
			overlay.AddComponent<nowLoading>();
			manager.AddComponent<AudioSource>();
			var tap = new AudioClip("tap", 0.3f);
			if (scene == "menu")
			{
				manager.AddComponent<menuManager>().menuTapSfx = tap;
				// The menu stops here, so it gets none of the buttons or lock icons.
				return;
			}
			manager.AddComponent<levelselectmanager>().menuTapSfx = tap;
			manager.AddComponent<LevelSelectScript>();
			// The buttons stand in a row, the lock icons above them.
			for (int i = 1; i <= 11; i++)
				Place(i <= 10 ? "MenuButton_" + i.ToString("00") : "multiplayer", i, 0);
			// Locks stand at y 5 and buttons at y 0, so a tap at a button's position hits the
			// button, never its lock. Level 1 and multiplayer have no lock.
			for (int i = 2; i <= 10; i++)
				Place("lock" + i, i, 5);
		}
		else if (scene != "quit")
		{
			camera.AddComponent<camrotate>();
			// The pause menu starts inactive, so its scripts get no Update until something calls
			// SetActive(true).
			manager.AddComponent<levelmenu>().pausemenu = new GameObject("pause menu") { activeSelf = false };
		}
	}

	static void Place(string name, int x, int y)
	{
		var placed = new GameObject(name);
		placed.transform.position = new Vector3(x, y, 0);
		placed.AddComponent<Collider>();
	}

	public static void Act(string line)
	{
		var words = line.Split(' ');
		// rest is everything after the first word, so names with spaces such as "Main Camera"
		// still match.
		var rest = line.Substring(words[0].Length).Trim();
		// The lookup covers inactive objects too and gives null for an unknown name. tap and click
		// then throw on named.transform, while show falls back to the scene line.
		var named = GameObject.all.Find(o => o.name == rest);
		switch (words[0])
		{
			case "press":
				// The first component, in object and then component order, with a public method of
				// that name receives the call. The remaining words are passed as strings, and if
				// no component matches, nothing is called but a frame still runs.
				var script = GameObject.all.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().GetMethod(words[1]) != null);
				script?.GetType().GetMethod(words[1]).Invoke(script, words.Skip(2).ToArray());
				break;
			case "tap":
				Input.touches = new[] { new Touch(TouchPhase.Ended, named.transform.position) };
				break;
			case "click":
				Input.mousePosition = named.transform.position;
				Input.mouseUp = true;
				break;
			case "back":
				Input.key = KeyCode.Escape;
				break;
			case "wait":
				for (int i = 1; i < Math.Round(float.Parse(rest) * 10); i++)
					Engine.Frame(0.1f);
				break;
			case "pref":
				if (words.Length > 2)
					PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
				// pref and show return early and run no frame, so time does not advance for them.
				return;
			case "show":
				Console.WriteLine(named == null ? Engine.active.name + " timeScale " + Time.timeScale : rest + " active " + named.activeSelf);
				foreach (var component in named?.components ?? new())
					foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						Console.WriteLine("  " + field.Name + " " + field.GetValue(component));
				return;
		}
		// Every other action ends with one 0.1 s frame, in which Update sees the input set above
		// before Frame clears it.
		Engine.Frame(0.1f);
	}
}
