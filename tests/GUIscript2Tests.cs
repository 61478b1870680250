using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// the scripts share the engine's static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GUIscript2Tests {

	[Fact]
	public void StartGivesEachScreenSizeItsClass()
	{
		foreach ((int width, int height, string pauseButton, int menuFont) in new[] { (480, 320, "32x32", 30), (1280, 720, "96x96", 70) })
		{
			Screen.width = width;
			Screen.height = height;
			GUIscript2 gui = new GUIscript2 { scriptEndTimer = new EndTimer2() };
			foreach (FieldInfo field in typeof(GUIscript2).GetFields())
				if (field.FieldType == typeof(GUIStyle)) field.SetValue(gui, new GUIStyle { name = field.Name });
			Application.loadedLevelName = "Hedge";
			gui.Start();
			gui.Update();
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			Event.current = new Event { type = EventType.Repaint };
			gui.OnGUI();
			Assert.Contains(pauseButton + ") \"\" style=pauseStyle", output.ToString());
			Assert.Equal(menuFont, gui.yesnoMenu.fontSize);
		}
	}
}
