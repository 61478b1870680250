/*
 * Drives a Player frame by frame with the console sent into a StringWriter, then reads the lines
 * that a Repaint printed to find buttons and click their centres. A static constructor starts a
 * local HTTP listener on a free loopback port and points WWW_HOST at it, so every download the
 * scripts make is served from promoFiles. The instance constructor resets the saved prefs file,
 * the served files and the console before each test. Start has to come before Frame or Click, and
 * Click always reads what the previous frame printed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// the scripts share the engine's static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example joins it, and checks what the GUI shows, asks for or saves.
public class GUIscript2Tests {

	// the cross-promotion server of the tests: it answers with these files, and 404 for the others
	static Dictionary<string, byte[]> promoFiles = new Dictionary<string, byte[]>();
	/// <summary>
	/// Set by Start and replaced by each later Start, so one test can start several fresh games.
	/// </summary>
	Player player;
	/// <summary>
	/// What the last Player.Frame returned: false once the scripts called Application.Quit in that
	/// frame.
	/// </summary>
	bool running;
	/// <summary>
	/// Every Console.WriteLine lands here after the constructor redirects Console.
	/// </summary>
	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before each one: deleting the prefs
	/// file stops keys saved by an earlier test from unlocking levels or muting sound in this one.
	/// </summary>
	public GUIscript2Tests()
	{
		File.Delete("PlayerPrefs.txt");
		promoFiles.Clear();
		Console.SetOut(output);
	}

	/// <summary>
	/// Runs once per process, so all tests share one listener and one port.
	/// </summary>
	static GUIscript2Tests()
	{
		// Port 0 makes the system pick a free port; the TcpListener is stopped at once so
		// HttpListener can bind that port.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		// WWW reads this on each construction and keeps the address's scheme, path and query, so
		// only the host and port change.
		Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + port);
		// Serves requests one at a time for the life of the process.
		Task.Run(() => {
			while (true)
			{
				HttpListenerContext context = server.GetContext();
				byte[] body;
				// AbsolutePath leaves out the query, so the key is a plain path such as
				// "/3DM_CrossPromoURL.txt"; an unknown path gets 404 and an empty body, which WWW
				// turns into its error text.
				if (!promoFiles.TryGetValue(context.Request.Url.AbsolutePath, out body)) context.Response.StatusCode = 404;
				else context.Response.OutputStream.Write(body);
				// Closing sends the response; a written body goes out with the default status 200.
				context.Response.Close();
			}
		});
	}

	/// <summary>
	/// Runs one empty frame after the Player constructor loaded "menu", so output holds the first
	/// screen for Click to search.
	/// </summary>
	void Start(int width = 1280, int height = 720)
	{
		player = new Player(width, height);
		Frame();
	}

	// what the frame printed
	string Frame(string line = "")
	{
		// Clearing first makes the result hold only this frame's lines, which is also what the
		// next Click searches.
		output.GetStringBuilder().Clear();
		running = player.Frame(line);
		return output.ToString();
	}

	// clicks the middle of the button that the last frame printed with this text, texture or style
	string Click(string what)
	{
		// Splitting on '\n' can leave a '\r' at each line end; TrimEnd below removes it.
		foreach (string line in output.ToString().Split('\n'))
		{
			// The added space lets every name end on a space, so "=soundStyle " cannot match
			// "style=soundStyleMuted ". Groups 1 to 4 are x, y, width and height as Draw printed
			// them.
			Match button = Regex.Match(line.TrimEnd() + " ", @"^button \(([-\d.]+),([-\d.]+) ([\d.]+)x([\d.]+)\) (.*)$");
			// Matches the quoted text, or an image or style name after '='; the first printed
			// button that matches wins. For "button (10,20 96x96)" the click goes to 58 68.
			if (button.Success && (button.Groups[5].Value.Contains("\"" + what + "\" ") || button.Groups[5].Value.Contains("=" + what + " ")))
				return Frame(string.Format(CultureInfo.InvariantCulture, "click {0} {1}",
					float.Parse(button.Groups[1].Value, CultureInfo.InvariantCulture) + float.Parse(button.Groups[3].Value, CultureInfo.InvariantCulture) / 2,
					float.Parse(button.Groups[2].Value, CultureInfo.InvariantCulture) + float.Parse(button.Groups[4].Value, CultureInfo.InvariantCulture) / 2));
		}
		// Lists the whole last frame so a failing test shows what was on screen.
		throw new Exception("no button " + what + " in:\n" + output);
	}

	[Fact]
	public void StartGivesEachScreenSizeItsClass()
	{
		Start(480, 320);
		// The same sound button is printed 32x32 at 480x320 and 96x96 at 1280x720.
		Assert.Contains(" 32x32) \"\" style=soundStyle", output.ToString());
		Assert.Equal(30, player.gui.yesnoMenu.fontSize);
		Start(1280, 720);
		Assert.Contains(" 96x96) \"\" style=soundStyle", output.ToString());
		Assert.Equal(70, player.gui.yesnoMenu.fontSize);
	}

	[Fact]
	public void SavedMuteStartsTheMenuMuted()
	{
		// Saved before Start, so it is already in the file when the menu's Start runs.
		PlayerPrefs.SetString("Mute", "Muting");
		Start();
		Assert.Contains("level menu timeScale=1 volume=0\n", output.ToString());
		Assert.Contains("style=soundStyleMuted", output.ToString());
	}

	[Fact]
	public void MuteButtonTurnsSoundOffAndOnAndSavesIt()
	{
		Start();
		Click("soundStyle");
		// The status line of the next empty frame gives the volume after the click was handled.
		Assert.Contains("volume=0", Frame());
		Assert.True(PlayerPrefs.HasKey("Mute"));
		Click("soundStyleMuted");
		Assert.Contains("volume=1", Frame());
		Assert.False(PlayerPrefs.HasKey("Mute"));
	}

	[Fact]
	public void CreditsScrollAndReturnToTheMenu()
	{
		Start();
		Assert.Contains("CREATED BY", Click("creditsStyle"));
		// Advances Time.time and Time.deltaTime by one second for this frame only; the next frame
		// sets deltaTime back to 0.
		Frame("wait 1");
		Assert.True(player.gui.offset < 0);
		// The key command sends a KeyDown event and also marks the key as released for
		// Input.GetKeyUp.
		Assert.Contains("  PLAY", Frame("key escape"));
		Click("creditsStyle");
		Assert.Contains("  PLAY", Click("pauseStyle"));
	}

	[Fact]
	public void LevelSelectPageOneLoadsUnlockedLevels()
	{
		Start();
		Click("  PLAY");
		Click("DesertTexGray");
		Assert.Equal("menu", Application.loadedLevelName);
		// The click frame prints "LOADING...", and the requested level is loaded only at the end
		// of that frame.
		Assert.Contains("\"LOADING...\"", Click("HedgeTex"));
		Assert.Equal("Hedge", Application.loadedLevelName);

		// A saved score of 95 under this key unlocks Desert on the next start.
		PlayerPrefs.SetString("0HScoreHedge", "95");
		Start();
		Click("  PLAY");
		Click("DesertTex");
		Assert.Equal("Desert", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectPageTwoLoadsUnlockedLevels()
	{
		Start();
		Click("  PLAY");
		Click("ArrowTex");
		Click("GoldTexGray");
		Assert.Equal("menu", Application.loadedLevelName);
		Click("BlueTex");
		Assert.Equal("Blue", Application.loadedLevelName);

		PlayerPrefs.SetString("0HScore0V2", "95");
		Start();
		Click("  PLAY");
		Click("ArrowTex");
		Assert.Contains("image=HedgeTex", Click("ArrowLeftTex"));
		Click("ArrowTex");
		Click("GoldTex");
		Assert.Equal("Gold", Application.loadedLevelName);
	}

	[Fact]
	public void BirthdayUnlocksByLikingTheFacebookPage()
	{
		Start();
		Click("  PLAY");
		Assert.Contains("\"Like 3D Maze to unlock!\"", Click("BirthdayTex"));
		Assert.Contains("image=HedgeTex", Click("Return"));
		Click("BirthdayTex");
		Assert.Contains("OpenURL fb://page/PAGE_ID", Click("GPbutton"));
		Assert.True(PlayerPrefs.HasKey("Unlocked_Birthday"));
		Click("BirthdayTex");
		Assert.Equal("Birthday", Application.loadedLevelName);
	}

	[Fact]
	public void MazecraftAsksForAVideoWhileAdsAreReady()
	{
		Start();
		Click("  PLAY");
		Click("MinecraftTex");
		Assert.Equal("Mazecraft", Application.loadedLevelName);

		Start();
		// The call command invokes this public GUIscript2 method by reflection, with no arguments.
		Frame("call UnityAds_Ready");
		Click("  PLAY");
		Assert.Contains("WATCH VIDEO CLIP AND UNLOCK MAZECRAFT LEVEL!", Click("MinecraftTex"));
		Assert.Contains("image=HedgeTex", Click("- PLAY -"));
		Assert.True(player.gui.showVideoAd);
		Assert.Equal("menu", Application.loadedLevelName);

		PlayerPrefs.SetString("AdFinished", "1");
		Start();
		Frame("call UnityAds_Ready");
		Click("  PLAY");
		Click("MinecraftTexUnlocked");
		Assert.Equal("Mazecraft", Application.loadedLevelName);
	}

	[Fact]
	public void RandomMazesPopup()
	{
		Start();
		Click("  PLAY");
		Click("MazeRetroTex");
		Assert.True(player.gui.Popup_RandomMazes.activeSelf);
		Assert.Contains("image=HedgeTex", Frame("key escape"));
		Assert.False(player.gui.Popup_RandomMazes.activeSelf);
		Click("MazeRetroTex");
		Assert.True(player.gui.Popup_RandomMazes.activeSelf);
		Assert.Contains("image=HedgeTex", Click("pauseStyle"));
		Assert.False(player.gui.Popup_RandomMazes.activeSelf);
		Frame("call LoadLevel_13_Button");
		Assert.Equal("RandomMazes", Application.loadedLevelName);
		Frame("call LoadLevel_0_Button");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void CrossPromotionFollowsTheServer()
	{
		// A null text or a zero size leaves that file out, so the server answers 404 for it.
		string PromoTile(string text, int imageBytes)
		{
			promoFiles.Clear();
			if (text != null) promoFiles["/3DM_CrossPromoURL.txt"] = Encoding.UTF8.GetBytes(text);
			if (imageBytes > 0) promoFiles["/3DM_CrossPromoIMG.png"] = new byte[imageBytes];
			Start();
			Click("  PLAY");
			return Click("ArrowTex");
		}
		// Four cases: "4" with a 300-byte image shows the downloaded image, named after its
		// address; "9", no files, and "4" with a 200001-byte image each show Maze2TexOrig.
		Assert.Contains("image=http://lorrorix.example/3DM_CrossPromoIMG.png ", PromoTile("4", 300));
		Assert.Contains("\"Check out 3D Maze: War of Gold game!\"", Click("http://lorrorix.example/3DM_CrossPromoIMG.png"));
		Assert.Contains("OpenURL market://details?id=com.lorrorix.Maze_WarofGold\n", Click("GPWarbutton"));

		Assert.Contains("image=Maze2TexOrig", PromoTile("9", 31152));
		Assert.Contains("\"Check out 3D Maze 2 game!\"", Click("Maze2TexOrig"));
		Assert.Contains("OpenURL market://details?id=com.lorrorix.Maze2\n", Click("GPWarbutton"));

		Assert.Contains("image=Maze2TexOrig", PromoTile(null, 0));
		Assert.Contains("\"Check out 3D Maze 2 game!\"", Click("Maze2TexOrig"));
		Assert.Contains("OpenURL market://details?id=com.lorrorix.Maze2\n", Click("GPWarbutton"));

		Assert.Contains("image=Maze2TexOrig", PromoTile("4", 200001));
	}

	[Fact]
	public void PixelLabyrinthAndMaze3Popups()
	{
		Start();
		Click("  PLAY");
		Click("ArrowTex");
		foreach ((string tile, string text, string url) in new[] { ("PixelLabTex", "Check Pixel Labyrinth game!", "Mazecrafter"), ("Maze3Tex", "Check our new game - 3D Maze 3!", "Maze3") })
		{
			// The placeholder GameObjects that Load put into these fields, checked for being shown
			// and hidden.
			GameObject image = tile == "PixelLabTex" ? player.gui.PLIMGObject : player.gui.M3IMGObject;
			Assert.Contains("\"" + text + "\"", Click(tile));
			Assert.True(image.activeSelf);
			Assert.Contains("OpenURL market://details?id=com.lorrorix." + url + "\n", Click("GPWarbutton"));
			Assert.False(image.activeSelf);
			Click(tile);
			Assert.Contains("image=BlueTex", Click("Return"));
			Assert.False(image.activeSelf);
		}
	}

	[Fact]
	public void RateOpensTheMarket()
	{
		Start();
		Click("  RATE");
		Assert.Contains("OpenURL market://details?id=com.lorrorix.Maze\n", Click("Rate!"));
		Assert.Contains("  PLAY", output.ToString());
		Click("  RATE");
		Assert.DoesNotContain("OpenURL", Click("No thanks"));
		Assert.Contains("  PLAY", output.ToString());
	}

	[Fact]
	public void HighScoresShowTheSavedScores()
	{
		// The empty entry makes the key plain "0HScoreString".
		string[] levels = { "Hedge", "", "Rainy", "Circle", "Volcano", "Birthday", "Minecraft", "0V2", "1V2", "2V2", "3V2", "4V2" };
		for (int i = 0; i < levels.Length; i++) PlayerPrefs.SetString("0HScoreString" + levels[i], "T" + i);
		Start();
		Click(" HIGH SCORES");
		Click(" LEADERBOARDS");
		Click(" ACHIEVEMENTS");
		Click(" SIGN OUT");
		Assert.True(player.gui.LeaderboardsOn && player.gui.AchievementsOn && player.gui.SignOutInHS);
		string scores = Click(" HIGH SCORES");
		for (int i = 0; i < levels.Length; i++) Assert.Contains("T" + i + "\" style=yesnoMenu2", scores);
		Assert.Contains(" LEADERBOARDS", Frame("key escape"));
		Click(" HIGH SCORES");
		Assert.Contains(" LEADERBOARDS", Click("pauseStyle"));
	}

	[Fact]
	public void EscapeInTheMenuQuitsOrAsksToRate()
	{
		Start();
		Frame("key escape");
		Assert.False(running);

		PlayerPrefs.SetString("0HScore", "95");
		Start();
		Assert.Contains("try new game - 3D Maze 2!", Frame("key escape"));
		Assert.True(running);
		Assert.Contains("OpenURL market://details?id=com.lorrorix.Maze2\n", Click("YES! :)"));
		Assert.True(PlayerPrefs.HasKey("AlreadyRated"));
		Frame("key escape");
		Assert.False(running);

		PlayerPrefs.DeleteKey("AlreadyRated");
		Start();
		Frame("key escape");
		Click("No, exit");
		Assert.False(running);
		Assert.True(PlayerPrefs.HasKey("AlreadyRated"));
	}

	[Fact]
	public void PauseInALevel()
	{
		Start();
		// Load swaps in a new GUIscript2 without a frame, so an empty Frame is needed before
		// anything is printed.
		player.Load("Hedge");
		Frame();
		Assert.Contains("\"Resume\"", Click("pauseStyle"));
		Assert.Contains("timeScale=0", Frame());
		Click("Resume");
		Assert.Contains("timeScale=1", Frame());
		Assert.Contains("\"Main Menu\"", Frame("key escape"));
		// Kept because Main Menu loads the menu, which replaces player.gui.
		GUIscript2 level = player.gui;
		Click("Main Menu");
		Assert.False(level.scriptEndTimer.script2.enabled);
		Assert.Equal("menu", Application.loadedLevelName);

		player.Load("Hedge");
		// Set on the placeholder EndTimer2 of the new scene before its first frame.
		player.gui.scriptEndTimer.EndOfLevel = true;
		Assert.DoesNotContain("style=pauseStyle", Frame());
	}

	[Fact]
	public void VolcanoPopup()
	{
		Start();
		player.Load("level3");
		// Switched off first so the test can see that OK turns it back on.
		player.gui.LeftJoy.SetActive(false);
		Assert.Contains("You have 10 minutes to volcano eruption", Frame());
		Assert.DoesNotContain("volcano eruption", Click("OK"));
		Assert.True(player.gui.LeftJoy.activeSelf);

		player.Load("level3");
		Assert.DoesNotContain("volcano eruption", Frame("key escape"));
		Assert.Contains("timeScale=0", Frame());

		player.Load("level3");
		// The set command parses "true" with bool.Parse and writes the public field by reflection.
		Frame("set exitToMMvolcano true");
		GUIscript2 level = player.gui;
		Click("Play Again");
		// Play Again went through Player.Load, which builds a new GUIscript2.
		Assert.NotSame(level, player.gui);
		Assert.Equal("level3", Application.loadedLevelName);
		Frame("set exitToMMvolcano true");
		Frame("key escape");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void NoInternetPopupGoesBackToLevelSelect()
	{
		Start();
		Click("  PLAY");
		// Setting the field and drawing happen in the same frame, so the popup is already in its
		// output.
		Assert.Contains("No Internet connection", Frame("set LackOfInternetPopup true"));
		Assert.DoesNotContain("image=HedgeTex", Frame());
		Assert.Contains("image=HedgeTex", Click("OK"));
	}
}
