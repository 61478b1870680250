// A plain stand-in for the Unity engine, written from the calls that the game's scripts make; it is not Unity.
// It draws nothing: during a Repaint event each GUI call prints a line of what it draws, where, with what text, texture and style.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine {

public class Object {
	public string name;
}

public class Behaviour : Object {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {

	// runs the routine through to its end at once: here a download and a level request complete at once
	public void StartCoroutine(IEnumerator routine)
	{
		while (routine.MoveNext()) { }
	}
}

public class GameObject : Object {

	public bool activeSelf { get; private set; } = true;

	public void SetActive(bool value)
	{
		activeSelf = value;
	}

	public void SetActiveRecursively(bool state)
	{
		activeSelf = state;
	}
}

public class Texture : Object {
}

// blank: a name, no pixels
public class Texture2D : Texture {
}

public class GUIStyleState {
	public Color textColor;
}

public class GUIStyle {
	public string name;
	public int fontSize;
	public GUIStyleState normal = new GUIStyleState();

	public static implicit operator GUIStyle(string str)
	{
		return new GUIStyle { name = str };
	}
}

public class GUIContent {
	public string text;
	public Texture image;

	public GUIContent(string text, Texture image)
	{
		this.text = text;
		this.image = image;
	}
}

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y)
	{
		this.x = x;
		this.y = y;
	}
}

public struct Rect {
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public bool Contains(Vector2 point)
	{
		return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}
}

public struct Color {
	public float r, g, b, a;
	public static readonly Color black = new Color(0, 0, 0, 1);
	public static readonly Color white = new Color(1, 1, 1, 1);

	public Color(float r, float g, float b, float a)
	{
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}
}

public static class GUI {
	public static Color color = Color.white;

	public static bool Button(Rect position, string text, GUIStyle style)
	{
		return Button(position, new GUIContent(text, null), style);
	}

	public static bool Button(Rect position, Texture image, GUIStyle style)
	{
		return Button(position, new GUIContent("", image), style);
	}

	// true for a click inside it, which it then uses up, so that only the first button hit fires
	public static bool Button(Rect position, GUIContent content, GUIStyle style)
	{
		Rect screen = Draw("button", position, content, style);
		if (Event.current.type != EventType.MouseUp || !screen.Contains(Event.current.mousePosition)) return false;
		Event.current.Use();
		return true;
	}

	public static void Label(Rect position, string text, GUIStyle style)
	{
		Draw("label", position, new GUIContent(text, null), style);
	}

	public static void DrawTexture(Rect position, Texture image)
	{
		Draw("texture", position, new GUIContent("", image), null);
	}

	// the rect on the screen, the area's corner added; during a Repaint, the line that tells what is drawn there
	internal static Rect Draw(string what, Rect position, GUIContent content, GUIStyle style)
	{
		Vector2 corner = GUILayout.areas.Count > 0 ? GUILayout.areas.Peek() : new Vector2(0, 0);
		Rect screen = new Rect(position.x + corner.x, position.y + corner.y, position.width, position.height);
		if (Event.current.type == EventType.Repaint)
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.#},{2:0.#} {3:0.#}x{4:0.#}) \"{5}\"{6}{7}",
				what, screen.x, screen.y, screen.width, screen.height, content.text.Replace("\n", "\\n"),
				content.image == null ? "" : " image=" + content.image.name, style == null ? "" : " style=" + style.name));
		return screen;
	}
}

public static class GUILayout {

	// the screen corners of the areas begun and not yet ended
	internal static Stack<Vector2> areas = new Stack<Vector2>();

	public static void BeginArea(Rect screenRect, string text, GUIStyle style)
	{
		Rect screen = GUI.Draw("area", screenRect, new GUIContent(text, null), style);
		areas.Push(new Vector2(screen.x, screen.y));
	}

	public static void EndArea()
	{
		areas.Pop();
	}

	public static void BeginHorizontal() { }
	public static void EndHorizontal() { }
	public static void BeginVertical() { }
	public static void EndVertical() { }
}

public enum EventType { MouseUp, KeyDown, Repaint, Used }

public enum KeyCode { None, Escape }

public class Event {
	public static Event current;
	public EventType type;
	public KeyCode keyCode;
	public Vector2 mousePosition;

	public void Use()
	{
		type = EventType.Used;
	}
}

public static class Input {

	// the keys that the host released in this frame
	public static List<KeyCode> keysUp = new List<KeyCode>();

	public static bool GetKeyUp(KeyCode key)
	{
		return keysUp.Contains(key);
	}
}

public static class Screen {
	public static int width;
	public static int height;
}

public static class Time {
	public static float time;
	public static float deltaTime;
	public static float timeScale = 1;
}

public static class AudioListener {
	public static float volume = 1;
}

public class AsyncOperation {
}

public static class Application {
	public static string loadedLevelName;
	// what the scripts asked for in this frame, for the host to carry out at its end
	public static int levelIndexToLoad = -1;
	public static string levelNameToLoad;
	public static bool quitRequested;

	public static AsyncOperation LoadLevelAsync(int index)
	{
		levelIndexToLoad = index;
		return new AsyncOperation();
	}

	public static void LoadLevel(string name)
	{
		levelNameToLoad = name;
	}

	public static void OpenURL(string url)
	{
		Console.WriteLine("OpenURL " + url);
	}

	public static void Quit()
	{
		quitRequested = true;
		Console.WriteLine("Quit");
	}
}

// kept in PlayerPrefs.txt in the working folder, a line a key: key=value; read and written on each call
public static class PlayerPrefs {
	const string file = "PlayerPrefs.txt";

	static Dictionary<string, string> Read()
	{
		Dictionary<string, string> prefs = new Dictionary<string, string>();
		if (File.Exists(file))
			foreach (string line in File.ReadAllLines(file))
				if (line.Contains('=')) prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		return prefs;
	}

	static void Write(Dictionary<string, string> prefs)
	{
		File.WriteAllLines(file, prefs.Select(pref => pref.Key + "=" + pref.Value));
	}

	public static bool HasKey(string key)
	{
		return Read().ContainsKey(key);
	}

	public static string GetString(string key)
	{
		return Read().GetValueOrDefault(key, "");
	}

	public static void SetString(string key, string value)
	{
		Dictionary<string, string> prefs = Read();
		prefs[key] = value;
		Write(prefs);
	}

	public static void DeleteKey(string key)
	{
		Dictionary<string, string> prefs = Read();
		prefs.Remove(key);
		Write(prefs);
	}
}

// a real HTTP GET; the setting WWW_HOST=host:port sends it to that host instead of the address's own
public class WWW {
	public string error;
	public string text;
	public int bytesDownloaded;
	string url;

	public WWW(string url)
	{
		this.url = url;
		Uri address = new Uri(url);
		string host = Environment.GetEnvironmentVariable("WWW_HOST");
		if (!string.IsNullOrEmpty(host)) address = new Uri(address.Scheme + "://" + host + address.PathAndQuery);
		try
		{
			using (HttpClient client = new HttpClient())
			using (HttpResponseMessage response = client.GetAsync(address).Result)
			{
				byte[] body = response.Content.ReadAsByteArrayAsync().Result;
				bytesDownloaded = body.Length;
				text = Encoding.UTF8.GetString(body);
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
		}
		catch (Exception e)
		{
			error = e.GetBaseException().Message;
		}
	}

	// blank, named after the address
	public Texture2D texture
	{
		get { return new Texture2D { name = url }; }
	}
}

public static class Debug {

	public static void Log(object message)
	{
		Console.WriteLine(message);
	}

	public static void LogError(object message)
	{
		Console.Error.WriteLine(message);
	}
}

public static class Mathf {

	public static float PingPong(float t, float length)
	{
		float repeated = t - (float)Math.Floor(t / (length * 2)) * length * 2;
		return length - Math.Abs(repeated - length);
	}

	public static float SmoothStep(float from, float to, float t)
	{
		t = Math.Clamp(t, 0f, 1f);
		t = t * t * (3f - 2f * t);
		return from + (to - from) * t;
	}
}
}
