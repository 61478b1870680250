// Plays the Unity engine's part for the game's scripts: it builds a scene, runs one frame a typed line,
// prints what the GUI draws through the engine's stand-in, and loads the levels that the scripts ask for.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Player {

	// the build settings: the scene names by index
	public static string[] levels = { "menu", "Hedge", "Desert", "Rainy", "Circle", "level3", "Birthday", "Mazecraft",
		"Blue", "Gold", "Glass", "Science", "Cosmo", "RandomMazes" };
	public GUIscript2 gui;

	public static void Main(string[] args)
	{
		Player player = new Player(args.Length > 1 ? int.Parse(args[0]) : 1280, args.Length > 1 ? int.Parse(args[1]) : 720);
		string line;
		while ((line = Console.ReadLine()) != null && player.Frame(line)) { }
	}

	public Player(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		Load("menu");
	}

	// what the level's scene holds: the GUI script with a blank placeholder for each reference, and the end timer
	public void Load(string level)
	{
		gui = new GUIscript2();
		foreach (FieldInfo field in typeof(GUIscript2).GetFields())
		{
			if (field.FieldType == typeof(GUIStyle)) field.SetValue(gui, new GUIStyle { name = field.Name });
			if (field.FieldType == typeof(Texture) || field.FieldType == typeof(Texture2D) || field.FieldType == typeof(GameObject))
			{
				Object placeholder = (Object)Activator.CreateInstance(field.FieldType);
				placeholder.name = field.Name;
				field.SetValue(gui, placeholder);
			}
		}
		gui.scriptEndTimer = new EndTimer2 { name = "EndTimer2", script2 = new MonoBehaviour { name = "script2" } };
		Application.loadedLevelName = level;
		gui.Start();
	}

	// one typed line: click X Y, key NAME, wait S, call METHOD, set FIELD true|false, or nothing; false once the game quits
	public bool Frame(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		Event input = null;
		Input.keysUp.Clear();
		Time.deltaTime = 0;
		if (command == "click")
			input = new Event { type = EventType.MouseUp, mousePosition = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)) };
		if (command == "key")
		{
			input = new Event { type = EventType.KeyDown, keyCode = Enum.Parse<KeyCode>(words[1], true) };
			Input.keysUp.Add(input.keyCode);
		}
		if (command == "wait")
		{
			Time.deltaTime = float.Parse(words[1], CultureInfo.InvariantCulture);
			Time.time += Time.deltaTime;
		}
		if (command == "call") typeof(GUIscript2).GetMethod(words[1]).Invoke(gui, null);
		if (command == "set") typeof(GUIscript2).GetField(words[1]).SetValue(gui, bool.Parse(words[2]));

		gui.Update();
		if (input != null)
		{
			Event.current = input;
			gui.OnGUI();
		}
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "level {0} timeScale={1} volume={2}", Application.loadedLevelName, Time.timeScale, AudioListener.volume));
		Event.current = new Event { type = EventType.Repaint };
		gui.OnGUI();

		string level = Application.levelIndexToLoad >= 0 ? levels[Application.levelIndexToLoad] : Application.levelNameToLoad;
		Application.levelIndexToLoad = -1;
		Application.levelNameToLoad = null;
		if (level != null) Load(level);
		bool quit = Application.quitRequested;
		Application.quitRequested = false;
		return !quit;
	}
}
