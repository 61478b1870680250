/*
 * Draws the main menu, the level-select pages, promo popups and the in-level pause overlay with
 * Unity's immediate-mode GUI, and sizes them by screen. Start picks button and font sizes for one
 * of several screen-size bands and, in the menu scene, starts three downloads that choose the
 * cross-promotion image, link and caption. Update applies the mute and pause flags only when they
 * change, using stopMassMute and stopMassPause as latches, so PlayerPrefs, volume and
 * Time.timeScale are written once per change. OnGUI works as a state machine over public bool
 * flags: each screen draws only while its flag is set, and buttons or Escape move between screens
 * by clearing one flag and setting another. Scene changes go through LoadALevel, whose stored
 * AsyncOperation also makes OnGUI draw the loading screen.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class GUIscript2 : MonoBehaviour {

	public GUIStyle buttonStajl;
	public GUIStyle asking;
	public GUIStyle yesno;
	public GUIStyle procenty;
	public GUIStyle yesnoMenu;
	public GUIStyle yesnoMenu2;
	public GUIStyle GPbutton;
	public GUIStyle GPWarbutton;
	public GUIStyle Playbutton;
	public GUIStyle askingPurple;
	public GUIStyle askingPurpleWhich;
	public GUIStyle askingPurpleGray;
	public GUIStyle askingPurpleWhite;
	public GUIStyle askingRate;
	/// <summary>
	/// True while the main menu buttons show; entering a sub-screen clears it, and Escape or the
	/// back button sets it again.
	/// </summary>
	public bool menuStart = true;
	public bool chooseLevel = false;
	/// <summary>
	/// Second level-select page, reached by the arrow on the first page; Escape on it returns to
	/// the main menu rather than to the first page.
	/// </summary>
	public bool chooseLevel2 = false;
	/// <summary>
	/// Start sets this true. In the scene named "level3" it keeps the eruption warning on screen
	/// until CloseVolcanoPopup clears it.
	/// </summary>
	public bool volcanoPopup = true;
	public bool volcanoPopupOff = false;
	public bool MinecraftPopup = false;
	public bool HighScoreMenu = false;
	public bool CreditsMenu = false;
	public bool RateMenu = false;
	public bool willLoad = false;
	/// <summary>
	/// Latch for SoundsMute: true means the unmuted state has been applied and the next mute should
	/// be applied, false means the reverse. It stops PlayerPrefs and the listener volume being
	/// rewritten every frame.
	/// </summary>
	public bool stopMassMute = false;
	public bool muteForGA = false;
	public bool LeaderboardsOn = false;
	public bool AchievementsOn = false;
	public bool HighScoresWindow = false;
	public bool SignOutInHS = false;
	/// <summary>
	/// Set by Escape on the main menu when the player has a "0HScore" key but no "AlreadyRated"
	/// key; while true the three main buttons are replaced by the full-screen promo prompt.
	/// </summary>
	public bool rateSwitch = false;
	public Rect touchinfoZone;
	public Texture HighScoreTex;
	public Texture leaderboardTex;
	public Texture leaderboardTexGray;
	public Texture leaderboardTexSwitcher;
	public Texture achievementsTexSwitcher;
	public Texture achievementsTexWhite;
	public Texture achievementsTexGray;
	public Texture GPGSwhiteTexGray;
	public Texture GPGSwhiteTexGreen;
	public Texture GPGSwhiteTex;
	public Texture GPGStexSwitcher;
	public Texture GPGStexSwitcherMM;
	public Texture starTex;
	public Texture creditsTex;
	public Texture2D askingBackgr;
	public Texture2D loadingBackground;
	public Texture2D emptyProgressBar;
	public Texture2D fullProgressBar;
    /// <summary>
    /// Null until LoadALevel runs. Once set, OnGUI draws the loading screen on every pass until the
    /// scene changes.
    /// </summary>
    private AsyncOperation async;
	/// <summary>
	/// Drawn by the credits screen as one label whose top scrolls by offset, so heightCredits must
	/// be tall enough to hold every line at the chosen font size.
	/// </summary>
	private string CreditsTxt = "\n\n" +
"CREATED BY\n" + "ALEX\n\n" +
"MUSIC\n" +
"'Tabuk', 'Hackbeat', 'Desert\n" +
"City', 'Funk Game Loop'\n" +
"'Prelude and Action'\n" +
"'Sunflower Dance Party'\n" +
"'Video Dungeon Boss'\n" +
"'Anachronist'\n" +
"'Deep Haze', 'Dirt Rhodes'\n" +
"'Freddys Menagerie'\n" +
"'Presenterator' by\n" +
"Kevin MacLeod\n" +
"(incompetech.com)\n" +
"Licensed under Creative\n" +
"Commons: By Attribution 3.0\n" +
"http://creativecommons.org/\n" +
"licenses/by/3.0/\nTovin\n\n" +
"TEXTURES\n" +
"CGTextures.com. These\n" +
"images may not be\n"+
"redistributed by default,\n" +
"please visit\n" +
"www.cgtextures.com for\n" +
"more information.\n\n" +
"CONTACT\n" +
"contact@lorrorix.example\n\n" +
"PRIVACY POLICY\n" +
"lorrorix.example/privacy-policy";
	/// <summary>
	/// The main menu resets this to 0 on every pass, so the credits always start at the top; the
	/// credits screen subtracts Time.deltaTime × speed on each OnGUI pass, which moves the text
	/// upward.
	/// </summary>
	public float offset;
	public float speed = 2;
	/// <summary>
	/// Set in Start to a multiple of screen height for the band matched, e.g. 3.5 × 600 = 2100 px
	/// on an 800×600 screen.
	/// </summary>
	public float heightCredits;
	/// <summary>
	/// Default sizes match the 481–1023 px wide band; Start overwrites them for the other bands and
	/// leaves them unchanged when no band matches.
	/// </summary>
	private int MuteWidth = 64;
	private int MuteHeight = 64;
	private int CreditsWidth = 32;
	private int CreditsHeight = 32;
	private int PlayPauseWidth = 64;
	private int PlayPauseHeight = 64;
	private int FBWidth = 32;
	private int FBHeight = 32;
	    /// <summary>
	    /// Flipped by the menu speaker button; SoundsMute, called from Update in the menu, turns
	    /// the change into volume, style and PlayerPrefs writes.
	    /// </summary>
	    public bool isMuted;
	    /// <summary>
	    /// Requested pause state. Update applies it to Time.timeScale and the pause button style
	    /// only when it differs from what stopMassPause says was last applied.
	    /// </summary>
	    public bool pausefunction;
		/// <summary>
		/// Shows the Main Menu / Resume dialog in a level; Update clears it whenever the game
		/// leaves pause.
		/// </summary>
		public bool exitToMM;
		/// <summary>
		/// Shows the Main Menu / Play Again dialog; Escape in "level3" while it is set loads the
		/// menu scene directly.
		/// </summary>
		public bool exitToMMvolcano;
		public bool MazeRetroPopup;
		public bool MazeWarPopup;
		public bool Maze2Popup;
		public bool PixelLabPopup;
		public bool Maze3Popup;
		public bool MazeWarGPon;
		public bool Maze2GPon;
		public bool Maze3GPon;
		public bool MazeRetroGPon;
		public bool MazeRated;
		public bool MazeRatedonQuit;
		public bool NoRateExit;
		/// <summary>
		/// When true, the loading screen is not drawn even while a scene load is in progress.
		/// </summary>
		public bool fullHD;
        public bool esc;
        	/// <summary>
        	/// Latch for Update's pause logic: true once the unpaused state has been applied, false
        	/// once the paused state has been applied.
        	/// </summary>
        	public bool stopMassPause;
    /// <summary>
    /// Chosen by SoundsMute between soundStyle and soundStyleMuted; it stays unset until SoundsMute
    /// has run once.
    /// </summary>
    private GUIStyle soundStyleSwitch;
	public GUIStyle soundStyle;
	public GUIStyle soundStyleMuted;
	public GUIStyle creditsStyle;
	public GUIStyle fbStyle;
	/// <summary>
	/// Set by Update to pauseStyle while running and playStyle while paused; it is also used as the
	/// style of the menu back button.
	/// </summary>
	private GUIStyle pauseStyleSwitch;
	public GUIStyle pauseStyle;
	public GUIStyle playStyle;
	public GUIStyle MenuStyle;
	/// <summary>
	/// Scene name read in Start. Behaviour branches on "menu" (menu GUI, promos, mute) and "level3"
	/// (eruption popup and its Escape handling).
	/// </summary>
	public string whatLevelIsLoaded;
    public GameObject LeftJoy;
    public EndTimer2 scriptEndTimer;
    public Texture HedgeTex;
    public Texture DesertTex;
    public Texture RainyTex;
    public Texture CircleTex;
    public Texture VolcanoTex;
    public Texture BlueTex;
    public Texture GoldTex;
    public Texture GlassTex;
    public Texture ScienceTex;
    public Texture CosmoTex;
	/// <summary>
	/// Locked artwork. When the previous level's PlayerPrefs score key exists, the level-select
	/// code overwrites the field with the unlocked texture, and it stays replaced for the rest of
	/// this component's life.
	/// </summary>
	public Texture DesertTexGray;
    public Texture RainyTexGray;
    public Texture CircleTexGray;
    public Texture VolcanoTexGray;
    public Texture MinecraftTexUnlocked;
    public Texture GoldTexGray;
    public Texture GlassTexGray;
    public Texture ScienceTexGray;
    public Texture CosmoTexGray;
    public Texture MazeRetroTex;
    public Texture BirthdayTex;
    public Texture MinecraftTex;
    /// <summary>
    /// Promo tile shown on the second level page: the downloaded image when CheckImgPromo succeeds,
    /// otherwise the copy kept in Maze2TexOrig.
    /// </summary>
    public Texture2D Maze2Tex;
    public Texture2D Maze2TexOrig;
    public Texture Maze3Tex;
    public Texture PixelLabTex;
    public Texture Maze2promoTex;
    public Texture promoMinecraft;
    public Texture promoBirthday;
	public Texture ArrowTex;
	public Texture ArrowLeftTex;
	public Texture NewLevelsInfoTex;
	/// <summary>
	/// Set true by the PLAY button of the video-unlock popup.
	/// </summary>
	public bool showVideoAd;
	/// <summary>
	/// Shows a notice with a single OK button that returns to the first level page.
	/// </summary>
	public bool LackOfInternetPopup;
	public bool FB_GA;
	public bool HideNewLevelsInfo;
	/// <summary>
	/// Alpha for the level-select arrows: PingPong of Time.time/1.5 over 0..1, so it fades out and
	/// back in every 3 seconds.
	/// </summary>
	public float intro_alpha = 0.0f;
	/// <summary>
	/// Alpha for the first level page: SmoothStep of Time.time/1.5, so it reaches full opacity 1.5
	/// s after startup and stays at 1 from then on.
	/// </summary>
	public float smooth_intro = 0.0f;
	public GameObject Popup_RandomMazes;
	public GameObject CookieConsentObject;
	public GameObject M3IMGObject;
	public GameObject PLIMGObject;
	/// <summary>
	/// Set by UnityAds_Ready and never cleared here; the video-unlock popup is drawn only while it
	/// is true.
	/// </summary>
	public bool _unityads_ready;
    private string url_crosspromo = "http://lorrorix.example/3DM_CrossPromoIMG.png";
	private string url_crosspromoTXT = "http://lorrorix.example/3DM_CrossPromoURL.txt";
	/// <summary>
	/// Default store link and caption, kept when a download fails or returns an unknown code;
	/// CheckURLPromo and ChangeDescriptionPromo overwrite them.
	/// </summary>
	private string urlFromTxt = "market://details?id=com.lorrorix.Maze2";
	private string descriptionTxt = "Check out 3D Maze 2 game!";
	
	   /// <summary>
	   /// Restores mute, resets per-scene flags and the global time scale, starts the menu promo
	   /// downloads, then picks sizes. The screen bands are tested in order and the first match
	   /// wins. Examples: 800×480 gets 64 px buttons and heightCredits 1680; 1920×1080 gets 128 px
	   /// buttons and 3780; 1024×768 fails the earlier bands because of width 1024 and falls into
	   /// the last one with 1920. A size that matches no band, such as a portrait screen, keeps the
	   /// field defaults and the styles' inspector font sizes.
	   /// </summary>
	   public void Start () 
       {
           whatLevelIsLoaded = Application.loadedLevelName;
           // Only the presence of the "Mute" key counts, not its value. Setting stopMassMute true
           // here makes SoundsMute's muted branch run on the first menu Update, which sets the
           // muted style and volume 0.
           if (PlayerPrefs.HasKey("Mute"))
           {
                AudioListener.volume = 0;
                isMuted = true;
                stopMassMute = true;
           }
           else
           {
            // With isMuted false, this makes SoundsMute's unmuted branch run once, which sets
            // soundStyleSwitch so the speaker button has a style.
            stopMassMute = false;
           }
           volcanoPopup = true;
           chooseLevel = false;
           stopMassPause=false;
            rateSwitch = false;
           // Time.timeScale is global and keeps its value across scene loads, so a scene left from
           // pause (scale 0) would otherwise start frozen.
           Time.timeScale = 1.0f;
           
           if (whatLevelIsLoaded == "menu")
           {
            menuStart = true;
            StartCoroutine(CheckImgPromo());
            StartCoroutine(CheckURLPromo());
            StartCoroutine(ChangeDescriptionPromo());
           }
           // Band 1: both dimensions at most 480×320.
           if (Screen.width <= 480 && Screen.height <= 320)
           {
            MuteWidth = 32;
            MuteHeight = 32;
            CreditsWidth = 16;
            CreditsHeight = 16;
            FBWidth = 16;
            FBHeight = 16;
            PlayPauseWidth = 32;
            PlayPauseHeight = 32;
            heightCredits = Screen.height*3;
            yesno.fontSize = 13;
            asking.fontSize = 13;
            Playbutton.fontSize = 13;
            
            yesnoMenu.fontSize = 30;
            yesnoMenu2.fontSize = 30;
            askingPurple.fontSize = 22;
            askingPurpleGray.fontSize = 22;
            askingPurpleWhite.fontSize = 22;
            askingRate.fontSize = 13;
            procenty.fontSize = 50;
            
            } else if (Screen.width < 1024 && Screen.width > 480 && Screen.height <= 600 && Screen.height > 320)
            {
            MuteWidth = 64;
            MuteHeight = 64;
            CreditsWidth = 32;
            CreditsHeight = 32;
            FBWidth = 32;
            FBHeight = 32;
            PlayPauseWidth = 64;
            PlayPauseHeight = 64;
            
            yesno.fontSize = 30;
            asking.fontSize = 20;
            Playbutton.fontSize = 20;
            
            yesnoMenu.fontSize = 50;
            yesnoMenu2.fontSize = 50;
            askingPurple.fontSize = 36;
            askingPurpleGray.fontSize = 36;
            askingPurpleWhite.fontSize = 36;
            askingRate.fontSize = 20;
            procenty.fontSize = 100;
            
            heightCredits = Screen.height*3.5f;
            } else if (Screen.width <= 1280 && Screen.width >= 1025 && Screen.height <= 800 && Screen.height >= 600)
            {
            MuteWidth = 96;
            MuteHeight = 96;
            CreditsWidth = 48;
            CreditsHeight = 48;
            FBWidth = 48;
            FBHeight = 48;
            PlayPauseWidth = 96;
            PlayPauseHeight = 96;
            
            yesno.fontSize = 35;
            asking.fontSize = 35;
            Playbutton.fontSize = 35;
            
            yesnoMenu.fontSize = 70;
            yesnoMenu2.fontSize = 70;
            askingPurple.fontSize = 50;
            askingPurpleGray.fontSize = 50;
            askingPurpleWhite.fontSize = 50;
            askingRate.fontSize = 35;
            procenty.fontSize = 140;
            heightCredits = Screen.height*2.8f;
            } else if (Screen.width > 1280 && Screen.height > 720)
            {
            MuteWidth = 128;
            MuteHeight = 128;
            CreditsWidth = 64;
            CreditsHeight = 64;
            FBWidth = 64;
            FBHeight = 64;
            PlayPauseWidth = 128;
            PlayPauseHeight = 128;
            
            yesno.fontSize = 53;
            asking.fontSize = 50;
            Playbutton.fontSize = 50;
            
            yesnoMenu.fontSize = 104;
            yesnoMenu2.fontSize = 104;
            procenty.fontSize = 160;
            askingPurple.fontSize = 75;
            askingPurpleGray.fontSize = 75;
            askingPurpleWhite.fontSize = 75;
            askingRate.fontSize = 53;
            heightCredits = Screen.height*3.5f;
            } else if (Screen.width == 1024 && Screen.height <= 768 && Screen.height >= 500) //IPAD
            {
            MuteWidth = 64;
            MuteHeight = 64;
            CreditsWidth = 32;
            CreditsHeight = 32;
            FBWidth = 32;
            FBHeight = 32;
            PlayPauseWidth = 64;
            PlayPauseHeight = 64;
            
            yesno.fontSize = 25;
            asking.fontSize = 20;
            Playbutton.fontSize = 20;
            
            yesnoMenu.fontSize = 50;
            yesnoMenu2.fontSize = 50;
            askingPurple.fontSize = 36;
            askingPurpleGray.fontSize = 36;
            askingPurpleWhite.fontSize = 36;
            askingRate.fontSize = 20;
            procenty.fontSize = 110;
            heightCredits = Screen.height*2.5f;
            }
       }
 
   /// <summary>
   /// Downloads the promo image; a download with no error replaces Maze2Tex, and an error keeps the
   /// bundled texture. The byte-count test runs after that in both cases: a response of exactly
   /// 31152 bytes or more than 200000 bytes also falls back to Maze2TexOrig and logs an error.
   /// </summary>
   public IEnumerator CheckImgPromo()
   {
       WWW www = new WWW(url_crosspromo);
 
       yield return www;
 
       // WWW reports success as a null or empty error string, so both are accepted.
       if (www.error == null || www.error == string.Empty) {
           Maze2Tex = www.texture;
           }
      else Maze2Tex = Maze2TexOrig;
      
      if (www.bytesDownloaded == 31152 || www.bytesDownloaded > 200000) {
      Maze2Tex = Maze2TexOrig;
		Debug.LogError("Something's wrong with 3DM_CrossPromoIMG");
          }
   }
      /// <summary>
      /// Downloads a text file and matches its whole body against the codes "1", "2", "3", "4" and
      /// "6" to pick a store link. Any other body, including "5" or a code followed by a newline,
      /// selects the default link and logs an error. A failed download selects the default link
      /// without logging.
      /// </summary>
      public IEnumerator CheckURLPromo()
   {
       WWW www = new WWW(url_crosspromoTXT);
 
       yield return www;
 
       if (www.error == null || www.error == string.Empty)
       {
       if (www.text == "1") urlFromTxt = "market://details?id=com.lorrorix.SpeedTunnel"; 
       else if (www.text == "2") urlFromTxt = "market://details?id=com.lorrorix.Maze2";
       else if (www.text == "3") urlFromTxt = "market://details?id=com.lorrorix.MazeRetro";
       else if (www.text == "4") urlFromTxt = "market://details?id=com.lorrorix.Maze_WarofGold";
       else if (www.text == "6") urlFromTxt = "market://details?id=com.lorrorix.Maze_WarofGold_VR"; 
       else 
       {
       urlFromTxt = "market://details?id=com.lorrorix.Maze2";
		Debug.LogError("Something's wrong with 3DM_CrossPromoURL.txt");
       }
       }
       else urlFromTxt = "market://details?id=com.lorrorix.Maze2";
   }
      /// <summary>
      /// Fetches the same text file a second time and maps the same codes to the popup caption,
      /// with the same fallbacks as CheckURLPromo. The two downloads finish independently, so for a
      /// short time the caption and the link can come from different results.
      /// </summary>
      public IEnumerator ChangeDescriptionPromo()
   {
       WWW www = new WWW(url_crosspromoTXT);
 
       yield return www;
 
       if (www.error == null || www.error == string.Empty)
       {
       if (www.text == "1") descriptionTxt = "Check out Speed Tunnel game!"; 
       else if (www.text == "2") descriptionTxt = "Check out 3D Maze 2 game!";
       else if (www.text == "3") descriptionTxt = "Check out 3D Maze Retro game!";
       else if (www.text == "4") descriptionTxt = "Check out 3D Maze: War of Gold game!";
       else if (www.text == "6") descriptionTxt = "Check out VR War of Gold game!"; 
       else 
       {
       descriptionTxt = "Check out 3D Maze 2 game!";
		Debug.LogError("Something's wrong with 3DM_CrossPromoURLdescription.txt");
       }
       }
       else descriptionTxt = "Check out 3D Maze 2 game!";
   }

	/// <summary>
	/// Runs once per frame. It applies mute in the menu, applies pause changes through the
	/// stopMassPause latch, and turns Escape inside a level into the pause dialog.
	/// </summary>
	public void Update () 
	{
	if (whatLevelIsLoaded == "menu") this.SoundsMute();
	// Going to unpaused: this runs on the first frame after Start and after every resume, restores
	// normal time and hides the pause dialog.
	if (!pausefunction && !stopMassPause)
	{
	stopMassPause = true;
	Time.timeScale = 1.0f;
	pauseStyleSwitch = pauseStyle;
	exitToMM = false;
	} else if (pausefunction && stopMassPause) 
	{
	stopMassPause = false;
	Time.timeScale = 0;
	pauseStyleSwitch = playStyle;
	} 
	// Escape is read on key-up here, while the menu screens read key-down GUI events. In "level3"
	// the first Escape also dismisses the eruption warning, and an Escape while the Play Again
	// dialog is up goes straight to build index 0.
	if (Input.GetKeyUp(KeyCode.Escape) && whatLevelIsLoaded != "menu")
	{
    pausefunction = true;
    exitToMM = true;
    if (volcanoPopup && whatLevelIsLoaded == "level3") 
		{
			CloseVolcanoPopup();
		}
	if(exitToMMvolcano && whatLevelIsLoaded == "level3")
		{
		exitToMM = false;
		exitToMMvolcano = false;
		StartCoroutine(LoadALevel(0));
	    }
	}

	}

	/// <summary>
	/// Runs several times per frame, once per GUI event. Each screen's block runs only while its
	/// flag is set, and later blocks draw on top of earlier ones, so the loading screen and
	/// eruption warning at the end cover anything set at the same time.
	/// </summary>
	public void OnGUI()
	{
	
		if (whatLevelIsLoaded == "menu" && menuStart)
		{
		        // Escape on the main menu does one of three things: quits if "AlreadyRated"
		        // exists; shows the promo prompt if it does not exist and a "0HScore" key exists;
		        // quits if neither key exists.
		        if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape && !PlayerPrefs.HasKey("AlreadyRated") && PlayerPrefs.HasKey("0HScore")) {
                        rateSwitch = true;
                }
          		
          		 if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape && PlayerPrefs.HasKey("AlreadyRated"))
          			Application.Quit();
                if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape && !PlayerPrefs.HasKey("AlreadyRated") && !PlayerPrefs.HasKey("0HScore"))
                        Application.Quit();
			offset = 0;
		// yesnoMenu is shared with the credits and high-score screens, which turn its text white,
		// so the menu sets it back to black on every pass.
		yesnoMenu.normal.textColor = Color.black;
	    // Rects here are fractions of the screen, e.g. at 1280×720 the speaker button sits at x ≈
	    // 15, y = 15. The click only flips isMuted; SoundsMute in Update applies it.
	    if (GUI.Button(new Rect(Screen.width/85.4f,Screen.height/48,MuteWidth,MuteHeight),"",soundStyleSwitch))
	    {
	    isMuted = !isMuted;
	    }
	    if (GUI.Button(new Rect(Screen.width/85.4f,Screen.height-CreditsHeight-Screen.height/48,CreditsWidth,CreditsHeight),"",creditsStyle))
	    {
	    CreditsMenu = true;
	    menuStart = false;
	    }
		if (!rateSwitch)
		{
		// Buttons inside a GUILayout area use coordinates relative to the area, so the three
		// buttons stack at 0, h/7 and 2h/7 (h/3.5) from the area's top, each h/7 tall.
		GUILayout.BeginArea (new Rect (Screen.width/2, Screen.height/1.6f-Screen.height/4, Screen.width/2f, Screen.height/1.9f),"", yesnoMenu);
		GUILayout.BeginHorizontal ();
		if (GUI.Button (new Rect (0, 0, Screen.width/2f, Screen.height/7),"  PLAY", yesnoMenu))
		{
		chooseLevel = true;
		menuStart = false;
		}
		if (GUI.Button (new Rect (0, Screen.height/7, Screen.width/2f, Screen.height/7),"  RATE", yesnoMenu))
		{
		menuStart = false;
		RateMenu = true;
		}
		if (GUI.Button (new Rect (0, Screen.height/3.5f, Screen.width/2f, Screen.height/7),new GUIContent(" HIGH SCORES", GPGStexSwitcherMM), yesnoMenu))
		{
		menuStart = false;
		HighScoreMenu = true;
		}		
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
		}
// Both answers store "AlreadyRated", so the prompt never returns and later Escapes on the menu
// quit at once.
if(!PlayerPrefs.HasKey("AlreadyRated") && rateSwitch)
		{	
		GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), Maze2promoTex);
		GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2, Screen.height/2.4f),"If you enjoyed 3D Maze\n try new game - 3D Maze 2! :)", askingRate);
		GUILayout.BeginHorizontal ();
		if (GUI.Button (new Rect (0, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"YES! :)", yesno)) {
		MazeRatedonQuit = true;
		rateSwitch = false;
		PlayerPrefs.SetString("AlreadyRated","Rated");
			Application.OpenURL("market://details?id=com.lorrorix.Maze2");
		}
		if (GUI.Button (new Rect (Screen.width/4+2, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"No, exit", yesno)) {
		PlayerPrefs.SetString("AlreadyRated","Rated");
		NoRateExit = true;
		rateSwitch = false;
		Application.Quit();
		}
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
		}
		}
		
		
		
	// The four buttons only raise flags; nothing in this class clears LeaderboardsOn,
	// AchievementsOn or SignOutInHS.
	if (HighScoreMenu)
	{
	      	if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape) {
                        HighScoreMenu = false;
                        menuStart = true;
                }
		GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/3.5f, Screen.height/2-Screen.height/2.65f, Screen.width/1.75f, Screen.height/1.32f), "",askingPurple);
		GUILayout.BeginHorizontal ();
if (GUI.Button (new Rect (Screen.width/28.5f, Screen.height/19, Screen.width/2, Screen.height/7),new GUIContent(" LEADERBOARDS", leaderboardTexSwitcher), askingPurpleWhich)) LeaderboardsOn = true;
if (GUI.Button (new Rect (Screen.width/28.5f, Screen.height/4.58f, Screen.width/2, Screen.height/7),new GUIContent(" ACHIEVEMENTS", achievementsTexSwitcher), askingPurpleWhich)) AchievementsOn = true;
if (GUI.Button (new Rect (Screen.width/28.5f, Screen.height/2.6f, Screen.width/2, Screen.height/7),new GUIContent(" HIGH SCORES", HighScoreTex), askingPurple)) HighScoresWindow=true;
if (GUI.Button (new Rect (Screen.width/28.5f, Screen.height/1.8f, Screen.width/2, Screen.height/7),new GUIContent(" SIGN OUT", GPGStexSwitcher), askingPurpleWhich)) SignOutInHS = true;

GUILayout.EndHorizontal ();
GUILayout.EndArea ();
	}		 	
	

	// Clearing HighScoreMenu on every pass stops the list drawing under this screen; Escape or the
	// back button restores it.
	if (HighScoresWindow)
	{
	HighScoreMenu = false;
	    if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape) {
                        HighScoresWindow = false;
                        HighScoreMenu = true;
                }
	// PlayerPrefs.GetString returns an empty string for a missing key, so a level never finished
	// shows only its dotted label. The level 2 key has no suffix, following the same naming as the
	// "0HScore" key that unlocks level 3.
	string hedgeScore = PlayerPrefs.GetString("0HScoreStringHedge");
	string desertScore = PlayerPrefs.GetString("0HScoreString");
		string rainyScore = PlayerPrefs.GetString("0HScoreStringRainy");
		string circleScore = PlayerPrefs.GetString("0HScoreStringCircle");
		string volcanoScore = PlayerPrefs.GetString("0HScoreStringVolcano");
		string birthdayScore = PlayerPrefs.GetString("0HScoreStringBirthday");
		string mazecraftScore = PlayerPrefs.GetString("0HScoreStringMinecraft");
		string blueScore = PlayerPrefs.GetString("0HScoreString0V2");
		string goldScore = PlayerPrefs.GetString("0HScoreString1V2");
		string glassScore = PlayerPrefs.GetString("0HScoreString2V2");
		string scienceScore = PlayerPrefs.GetString("0HScoreString3V2");
		string cosmoScore = PlayerPrefs.GetString("0HScoreString4V2");
		GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), askingBackgr);
yesnoMenu.normal.textColor = Color.white;
GUILayout.BeginArea (new Rect (0, Screen.height/2-Screen.height/2.8f, Screen.width, Screen.height/1.2f),"", yesnoMenu);
GUILayout.BeginVertical ();
GUI.Label (new Rect(Screen.width/2-Screen.width/4,0,Screen.width/2, Screen.height/6),"HIGH SCORES", yesnoMenu);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/2.15f,Screen.height/8,Screen.width/2, Screen.height/6),"Level 1......" + hedgeScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/2.15f,Screen.height/4.8f,Screen.width/2, Screen.height/6),"Level 2......" + desertScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/2.15f,Screen.height/3.45f,Screen.width/2, Screen.height/6),"Level 3......" + rainyScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/2.15f,Screen.height/2.7f,Screen.width/2, Screen.height/6),"Level 4......" + circleScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/2.15f,Screen.height/2.22f,Screen.width/2, Screen.height/6),"Level 5......" + volcanoScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/2.15f,Screen.height/1.87f,Screen.width/2, Screen.height/6),"Birthday..." + birthdayScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/2.15f,Screen.height/1.61f,Screen.width/2, Screen.height/6),"Mazecraft.." + mazecraftScore,yesnoMenu2);
    	
    	// Right column: the five second-page levels, read from keys numbered 0–4 with a "V2"
    	// suffix.
    	GUI.Label (new Rect(Screen.width/2-Screen.width/50,Screen.height/8,Screen.width/2, Screen.height/6),"1. Blue......" + blueScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/50,Screen.height/4.8f,Screen.width/2, Screen.height/6),"2. Gold......" + goldScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/50,Screen.height/3.45f,Screen.width/2, Screen.height/6),"3. Glass....." + glassScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/50,Screen.height/2.7f,Screen.width/2, Screen.height/6),"4. Science..." + scienceScore,yesnoMenu2);
    	GUI.Label (new Rect(Screen.width/2-Screen.width/50,Screen.height/2.22f,Screen.width/2, Screen.height/6),"5. Cosmo....." + cosmoScore,yesnoMenu2);

GUILayout.EndVertical ();
GUILayout.EndArea ();
    	
    	}
	
	
	// Unlike the quit prompt, neither answer stores "AlreadyRated", so this screen can be opened
	// again from the menu.
	if (RateMenu)
	{
   	if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape) {
                        RateMenu = false;
                        menuStart = true;
                }
	GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), askingBackgr);
	GUI.DrawTexture (new Rect (Screen.width/2-Screen.width/6.84f, Screen.height/6.4f - Screen.height/3.84f,Screen.width/3.42f, Screen.height/1.92f), starTex);
	GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2, Screen.height/2.4f),"If you enjoyed 3D Maze\n please leave us a good review! :)", askingRate);

GUILayout.BeginHorizontal ();
		if (GUI.Button (new Rect (0, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"Rate!", yesno))
		{
		RateMenu = false;
		menuStart = true;
			MazeRated = true;
		Application.OpenURL("market://details?id=com.lorrorix.Maze");
		}
		if (GUI.Button (new Rect (Screen.width/4+2, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"No thanks", yesno)) 
		{
		RateMenu = false;
		menuStart = true;
		}
GUILayout.EndHorizontal ();
GUILayout.EndArea ();
	
	}
	
   		
	if (CreditsMenu)
{
   	if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape) {
                        CreditsMenu = false;
                        menuStart = true;
                }
	offset -= Time.deltaTime * speed;
	GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), askingBackgr);
	yesnoMenu.normal.textColor = Color.white;
	GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/3, Screen.height/2-Screen.height/3.6f, Screen.width/1.5f, Screen.height/1.8f),"", yesnoMenu);
GUILayout.BeginVertical ();
    GUI.Label (new Rect (0, offset, Screen.width/1.5f, heightCredits),CreditsTxt, yesnoMenu);
GUILayout.EndVertical ();
GUILayout.EndArea ();
}	
	

	
	// Time.time counts from startup, so the fade-in only shows just after launch; at 0.75 s the
	// page alpha is SmoothStep(0, 1, 0.5) = 0.5.
	if (chooseLevel)
	{
	smooth_intro = Mathf.SmoothStep(0, 1.0f, Time.time/1.5f);
	intro_alpha = Mathf.PingPong(Time.time/1.5f, 1.0f);
    GUI.color = new Color(1, 1, 1, smooth_intro);
	GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), askingBackgr);
    	if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape) {
                        chooseLevel = false;
                        menuStart = true;
                }
                
               // Unlock chain: each tile switches to colour once the score key of the level before
               // it exists, e.g. "0HScoreRainy" (level 3) unlocks the level 4 tile.
               if (PlayerPrefs.HasKey("0HScoreHedge")) DesertTexGray = DesertTex;
               if (PlayerPrefs.HasKey("0HScore")) RainyTexGray = RainyTex;
               if (PlayerPrefs.HasKey("0HScoreRainy")) CircleTexGray = CircleTex;
               if (PlayerPrefs.HasKey("0HScoreCircle")) VolcanoTexGray = VolcanoTex;
               if (PlayerPrefs.HasKey("AdFinished")) MinecraftTex = MinecraftTexUnlocked;
		GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/2.4f, Screen.height/1.5f-Screen.height/2, Screen.width/1.2f, Screen.height/1.1f),"",yesnoMenu);
		GUILayout.BeginHorizontal ();
		
		if (GUI.Button (new Rect (0, 0, Screen.width/5, Screen.height/3),HedgeTex, buttonStajl))
		{
		StartCoroutine(LoadALevel(1));
		chooseLevel = false;
		willLoad = true;
		}

		// GUI.Button is evaluated first, so a locked tile is still drawn and clickable, but the
		// PlayerPrefs check turns its click into nothing.
		if (GUI.Button (new Rect (Screen.width/5+10, 0, Screen.width/5, Screen.height/3),DesertTexGray, buttonStajl) && PlayerPrefs.HasKey("0HScoreHedge"))
		{
		StartCoroutine(LoadALevel(2));
		chooseLevel = false;
		willLoad = true;
		}
		
		if (GUI.Button (new Rect (Screen.width/2.45f+10, 0, Screen.width/5, Screen.height/3), RainyTexGray, buttonStajl) && PlayerPrefs.HasKey("0HScore"))
		{
		StartCoroutine(LoadALevel(3));
		chooseLevel = false;
		willLoad = true;
		}
		
		if (GUI.Button (new Rect (Screen.width/1.62f+10, 0, Screen.width/5, Screen.height/3), CircleTexGray, buttonStajl) && PlayerPrefs.HasKey("0HScoreRainy"))
		{
		StartCoroutine(LoadALevel(4));
		chooseLevel = false;
		willLoad = true;
		}
		
		if (GUI.Button (new Rect (0, Screen.height/3+10, Screen.width/5, Screen.height/3), VolcanoTexGray, buttonStajl) && PlayerPrefs.HasKey("0HScoreCircle"))
		{
		StartCoroutine(LoadALevel(5));
		chooseLevel = false;
		willLoad = true;
		}
		
		// Opens the video-unlock popup; the popup block below either shows the offer or loads
		// build index 7 at once.
		if (GUI.Button (new Rect (Screen.width/5+10, Screen.height/3+10, Screen.width/5, Screen.height/3), MinecraftTex, buttonStajl))
		{
		 MinecraftPopup = true;
		}
		
		// Opens the unlock popup handled by the MazeRetroPopup block, which loads build index 6
		// once "Unlocked_Birthday" exists.
		if (GUI.Button (new Rect (Screen.width/2.45f+10, Screen.height/3+10, Screen.width/5, Screen.height/3), BirthdayTex, buttonStajl))
		{
		MazeRetroPopup = true;
		chooseLevel = false;
		willLoad = true;
		}	
		
		// Opens the panel held by the Popup_RandomMazes object.
		if (GUI.Button (new Rect (Screen.width/1.62f+10, Screen.height/3+10, Screen.width/5, Screen.height/3), MazeRetroTex, buttonStajl))
		{
		MazeWarPopup = true;
		}
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
		// GUI.color stays in effect for everything drawn later in this pass; the back-button block
		// further down resets it to opaque.
		GUI.color = new Color(1, 1, 1, intro_alpha);
		if (GUI.Button(new Rect (Screen.width/1.095f, Screen.height/2-Screen.height/14, Screen.width/7, Screen.height/7), ArrowTex, ""))
		{
		chooseLevel2 = true;
		HideNewLevelsInfo = true;
		chooseLevel = false;
		}
		}
		
		
		// Same layout and unlock pattern as the first page, mapping the tiles to build indices
		// 8–12.
		if (chooseLevel2)
	{
	GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), askingBackgr);
		    	if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape) {
                        chooseLevel2 = false;
                        menuStart = true;
                }
               if (PlayerPrefs.HasKey("0HScore0V2")) GoldTexGray = GoldTex;
               if (PlayerPrefs.HasKey("0HScore1V2")) GlassTexGray = GlassTex;
               if (PlayerPrefs.HasKey("0HScore2V2")) ScienceTexGray = ScienceTex;
               if (PlayerPrefs.HasKey("0HScore3V2")) CosmoTexGray = CosmoTex;
		GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/2.4f, Screen.height/1.5f-Screen.height/2, Screen.width/1.2f, Screen.height/1.1f),"",yesnoMenu);
		GUILayout.BeginHorizontal ();
		
		if (GUI.Button (new Rect (0, 0, Screen.width/5, Screen.height/3),BlueTex, buttonStajl))
		{
		StartCoroutine(LoadALevel(8));
		chooseLevel2 = false;
		willLoad = true;
		}

		if (GUI.Button (new Rect (Screen.width/5+10, 0, Screen.width/5, Screen.height/3),GoldTexGray, buttonStajl) && PlayerPrefs.HasKey("0HScore0V2"))
		{
		StartCoroutine(LoadALevel(9));
		chooseLevel2 = false;
		willLoad = true;
		}
		
		if (GUI.Button (new Rect (Screen.width/2.45f+10, 0, Screen.width/5, Screen.height/3), GlassTexGray, buttonStajl) && PlayerPrefs.HasKey("0HScore1V2"))
		{
		StartCoroutine(LoadALevel(10));
		chooseLevel2 = false;
		willLoad = true;
		}
		
		if (GUI.Button (new Rect (Screen.width/1.62f+10, 0, Screen.width/5, Screen.height/3), ScienceTexGray, buttonStajl) && PlayerPrefs.HasKey("0HScore2V2"))
		{
		StartCoroutine(LoadALevel(11));
		chooseLevel2 = false;
		willLoad = true;
		}
		
		if (GUI.Button (new Rect (0, Screen.height/3+10, Screen.width/5, Screen.height/3), CosmoTexGray, buttonStajl) && PlayerPrefs.HasKey("0HScore3V2"))
		{
		StartCoroutine(LoadALevel(12));
		chooseLevel2 = false;
		willLoad = true;
		}
		
		if (GUI.Button (new Rect (Screen.width/5+10, Screen.height/3+10, Screen.width/5, Screen.height/3), Maze2Tex, buttonStajl))
		{
		 Maze2Popup = true;
		}
		
		if (GUI.Button (new Rect (Screen.width/2.45f+10, Screen.height/3+10, Screen.width/5, Screen.height/3), PixelLabTex, buttonStajl))
		{
		PixelLabPopup = true;
		}	
		
		if (GUI.Button (new Rect (Screen.width/1.62f+10, Screen.height/3+10, Screen.width/5, Screen.height/3), Maze3Tex, buttonStajl))
		{
		Maze3Popup = true;
		}
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
		
		// Recomputed here because the first-page block, which normally updates intro_alpha, does
		// not run while this page is shown.
		intro_alpha = Mathf.PingPong(Time.time/1.5f, 1.0f);
		GUI.color = new Color(1, 1, 1, intro_alpha);
		if (GUI.Button(new Rect (0, Screen.height/2-Screen.height/14, Screen.width/7, Screen.height/7), ArrowLeftTex, ""))
		{
		chooseLevel2 = false;
		chooseLevel = true;
		}
		}
		
		
		// Only the scene object is drawn for this popup; the flag keeps the level grid hidden and
		// lets Escape or the back button deactivate the object and return to page 1.
		if (MazeWarPopup)
	    {
	   	chooseLevel = false;
	   	Popup_RandomMazes.SetActive(true);
	    if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape) {
                        MazeWarPopup = false;
                        chooseLevel = true;
                        Popup_RandomMazes.SetActive(false);
                }
	
	    }
		// Clearing chooseLevel2 on every pass keeps the level grid hidden under the popup; both
		// buttons hide the image object and reopen page 2.
		if (PixelLabPopup)
	    {
	   	chooseLevel2 = false;
	   	PLIMGObject.SetActive(true);
    GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2, Screen.height/2.4f),"Check Pixel Labyrinth game!",asking);
GUILayout.BeginHorizontal ();
		if (GUI.Button (new Rect (0, Screen.height/7.4f, Screen.width/4, Screen.height/7.4f),"", GPWarbutton)) {
		MazeWarGPon = true;
		PLIMGObject.SetActive(false);
			Application.OpenURL("market://details?id=com.lorrorix.Mazecrafter");
		PixelLabPopup = false;
		chooseLevel2 = true;
		}
		if (GUI.Button (new Rect (Screen.width/4+2, Screen.height/7.4f, Screen.width/4, Screen.height/7.4f),"Return", yesno)) {
		PLIMGObject.SetActive(false);
		 PixelLabPopup = false;
		 chooseLevel2 = true;
		 }
GUILayout.EndHorizontal ();
GUILayout.EndArea ();
	    }
	    
	    
	    // Same pattern as the Pixel Lab popup, using M3IMGObject as the image.
	    if (Maze3Popup)
	    {
	   	chooseLevel2 = false;
	   	M3IMGObject.SetActive(true);
    GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2, Screen.height/2.4f),"Check our new game - 3D Maze 3!",asking);
GUILayout.BeginHorizontal ();
		if (GUI.Button (new Rect (0, Screen.height/7.4f, Screen.width/4, Screen.height/7.4f),"", GPWarbutton)) {
		Maze3GPon = true;
		M3IMGObject.SetActive(false);
		Application.OpenURL("market://details?id=com.lorrorix.Maze3");
		Maze3Popup = false;
		chooseLevel2 = true;
		}
		if (GUI.Button (new Rect (Screen.width/4+2, Screen.height/7.4f, Screen.width/4, Screen.height/7.4f),"Return", yesno)) {
		 Maze3Popup = false;
		 chooseLevel2 = true;
		 M3IMGObject.SetActive(false);
		 }
GUILayout.EndHorizontal ();
GUILayout.EndArea ();
	    }
	    
	    
	    	  // Uses the caption and link chosen by the two download coroutines, or their defaults
	    	  // if those have not finished or failed.
	    	  if (Maze2Popup)
	    {
	  	GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), askingBackgr);
	   	chooseLevel2 = false;
    GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2, Screen.height/2.4f),descriptionTxt,asking);
GUILayout.BeginHorizontal ();
		if (GUI.Button (new Rect (0, Screen.height/7.4f, Screen.width/4, Screen.height/7.4f),"", GPWarbutton)) {
		Maze2GPon = true;
			Application.OpenURL(urlFromTxt);
			Debug.Log(urlFromTxt);
		Maze2Popup = false;
		chooseLevel2 = true;
		}
		if (GUI.Button (new Rect (Screen.width/4+2, Screen.height/7.4f, Screen.width/4, Screen.height/7.4f),"Return", yesno)) {
		 Maze2Popup = false;
		 chooseLevel2 = true;
		 }
GUILayout.EndHorizontal ();
GUILayout.EndArea ();
	    }
	    
	    
	    // Without "Unlocked_Birthday" it offers a button that opens a page link and stores the key
	    // as soon as it is pressed. With the key present, this block starts loading build index 6
	    // and closes itself, so after unlocking, the next tap on the tile starts the level.
	    if (MazeRetroPopup)
	    {
	   	GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), promoBirthday);
	   	chooseLevel = false;
    GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2.2f, Screen.height/2.4f),"Like 3D Maze to unlock!", askingRate);
GUILayout.BeginHorizontal ();
	if (!PlayerPrefs.HasKey("Unlocked_Birthday")) {
		if (GUI.Button (new Rect (0, Screen.height/7.4f, Screen.width/4.5f, Screen.height/6.4f),"", GPbutton))
		{
		MazeRetroGPon = true;
		Application.OpenURL("fb://page/PAGE_ID");
		PlayerPrefs.SetString("Unlocked_Birthday","UnBi");
		MazeRetroPopup = false;
		chooseLevel = true;
		}
		if (GUI.Button (new Rect (Screen.width/4.5f+5, Screen.height/7.4f, Screen.width/4.5f, Screen.height/6.4f),"Return", yesno)) {
		MazeRetroPopup = false;
		chooseLevel = true;
		}
	}
		else {StartCoroutine(LoadALevel(6)); MazeRetroPopup = false;}
GUILayout.EndHorizontal ();
GUILayout.EndArea ();
	}
	    // The nested ifs have two else branches. The first pairs with the _unityads_ready test, so
	    // with no "AdFinished" key and no ad ready, index 7 loads anyway. The second pairs with
	    // the "AdFinished" test, so with the key present, index 7 loads at once. The offer is
	    // drawn only when the key is missing and an ad is ready.
	    if (MinecraftPopup)
	    if (!PlayerPrefs.HasKey("AdFinished"))
		if (_unityads_ready)
		{
	   	chooseLevel = false;
		    	if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Escape) {
                        MinecraftPopup = false;
                        chooseLevel = true;
                }
	GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), promoMinecraft);
		GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/3, Screen.height/2-Screen.height/4.8f, Screen.width/1.5f, Screen.height/2.4f),"WATCH VIDEO CLIP AND UNLOCK MAZECRAFT LEVEL!",asking);
GUILayout.BeginHorizontal ();
		if (GUI.Button (new Rect (Screen.width/2-Screen.width/3.5f, Screen.height/7.4f, Screen.width/4, Screen.height/6.4f),"- PLAY -", Playbutton))
		{
		showVideoAd = true;
		MinecraftPopup = false;
		chooseLevel = true;
		}
GUILayout.EndHorizontal ();
GUILayout.EndArea ();	
}
else {StartCoroutine(LoadALevel(7)); MinecraftPopup = false;}
else {StartCoroutine(LoadALevel(7)); MinecraftPopup = false;}

// Shared back button at top-left, drawn fully opaque. It steps back one level for the high-score
// list and the random-maze panel; for every other listed screen it clears all of them and shows
// the main menu.
if (chooseLevel || chooseLevel2 || CreditsMenu || HighScoreMenu || HighScoresWindow || RateMenu || MinecraftPopup || MazeWarPopup)
{
GUI.color = new Color(1, 1, 1, 1.0f);
if (GUI.Button(new Rect (Screen.width/85.4f, Screen.height/48, Screen.width/13.34f, Screen.height/7.5f), "", pauseStyleSwitch))
{
if (HighScoresWindow) {HighScoresWindow=false; HighScoreMenu=true;}
		else if (MazeWarPopup)
	    {
	   		MazeWarPopup = false;
	   		Popup_RandomMazes.SetActive(false);
	   		chooseLevel = true;
	    }
else 
{
		chooseLevel = false;
       	chooseLevel2 = false;
		HighScoreMenu = false;
		CreditsMenu = false;
		RateMenu = false;
		MinecraftPopup = false;
		menuStart = true;
}
}
}

		// In-level pause button; it is hidden once either end-of-level flag on scriptEndTimer is
		// set.
		if (!scriptEndTimer.EndOfLevel && whatLevelIsLoaded != "menu" && !scriptEndTimer.EndOfLevelRandom && whatLevelIsLoaded != "menu")
		{
	    if (GUI.Button(new Rect (Screen.width/85.4f, Screen.height/46, PlayPauseWidth, PlayPauseHeight), "", pauseStyleSwitch))
	    {
	    // Pressing it toggles the pause request and shows the dialog. If this unpauses, the next
	    // Update clears exitToMM again.
	    pausefunction = !pausefunction;
	    exitToMM = true;
	    }
	    
	    if (exitToMM)
	    {
    GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2, Screen.height/2.4f),"", asking);
GUILayout.BeginHorizontal ();
if (GUI.Button (new Rect (0, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"Main Menu", yesno)) 
{
			// Disables scriptEndTimer.script2 while the menu scene loads asynchronously.
			StartCoroutine(LoadALevel(0));
			scriptEndTimer.script2.enabled = false;

}
if (GUI.Button (new Rect (Screen.width/4+2, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"Resume", yesno))
{
// Clearing pausefunction lets the next Update restore Time.timeScale to 1 through the
// stopMassPause latch.
exitToMM = false;
pausefunction = false;
}
GUILayout.EndHorizontal ();
GUILayout.EndArea ();
	    }
	    if (exitToMMvolcano)
	    {
    GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2, Screen.height/2.4f),"", asking);
GUILayout.BeginHorizontal ();
if (GUI.Button (new Rect (0, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"Main Menu", yesno)) 
{
			StartCoroutine(LoadALevel(0));
			scriptEndTimer.script2.enabled = false;

}
// Reloads the current scene synchronously by name, without the loading screen.
if (GUI.Button (new Rect (Screen.width/4+2, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"Play Again", yesno)) Application.LoadLevel(whatLevelIsLoaded);
GUILayout.EndHorizontal ();
GUILayout.EndArea ();
	    } 
	    } 
	    
// The OK button is the only way out of this notice; it returns to the first level page.
if (LackOfInternetPopup)
	    {
	   	GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), promoMinecraft);
	   	chooseLevel = false;
    GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2, Screen.height/2.4f),"No Internet connection\nor ads to be displayed. Sorry", askingRate);
GUILayout.BeginHorizontal ();
		if (GUI.Button (new Rect (Screen.width/8, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"OK", yesno))
		{
		chooseLevel = true;
		LackOfInternetPopup = false;
		}
GUILayout.EndHorizontal ();
GUILayout.EndArea ();
	    }

// Drawn after the menu and popup blocks, so it covers them until the new scene replaces this one.
if (async != null && !fullHD)
  	{
	GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), loadingBackground);
		GUI.Label (new Rect(Screen.width/2-Screen.width/4,Screen.height/2-Screen.height/4,Screen.width/2, Screen.height/2),"LOADING...", procenty);
  	}	
  	
	
	// Drawn last in the pass, so in "level3" the warning sits above the pause overlay until OK or
	// Escape calls CloseVolcanoPopup.
	if (whatLevelIsLoaded == "level3" && volcanoPopup )
		{
		GUILayout.BeginArea (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4.8f, Screen.width/2, Screen.height/2.4f),"You have 10 minutes to volcano eruption\nHurry up!", asking);
GUILayout.BeginHorizontal ();
		if (GUI.Button (new Rect (Screen.width/8, Screen.height/7.4f, Screen.width/4, Screen.height/4.8f),"OK", yesno)) CloseVolcanoPopup();
GUILayout.EndHorizontal ();
GUILayout.EndArea ();
		}
		
		
	}
	
	/// <summary>
	/// Hides the eruption warning, marks it dismissed and activates LeftJoy with all its children.
	/// It is reached from the OK button and from Escape in Update.
	/// </summary>
	public void CloseVolcanoPopup()
	{
	volcanoPopup = false;
	volcanoPopupOff = true;
	LeftJoy.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Stores the AsyncOperation before yielding so that OnGUI sees a non-null async and shows the
	/// loading screen from the next pass; the coroutine then waits for the load to complete.
	/// </summary>
	public IEnumerator LoadALevel(int index) {
    async = Application.LoadLevelAsync(index);
    yield return async;
}

/// <summary>
/// Parameterless entry point that loads build index 13 through LoadALevel, so the loading screen
/// shows as it does for OnGUI buttons.
/// </summary>
public void LoadLevel_13_Button ()
{
  StartCoroutine(LoadALevel(13));
}

/// <summary>
/// Parameterless entry point that loads the menu scene, build index 0, through LoadALevel.
/// </summary>
public void LoadLevel_0_Button ()
{
  StartCoroutine(LoadALevel(0));
}

/// <summary>
/// Called when an ad becomes available; the flag lets the video-unlock popup draw its offer instead
/// of loading the level directly.
/// </summary>
public void UnityAds_Ready()
{
  _unityads_ready = true;
}

/// <summary>
/// Each branch runs only on a change and then flips stopMassMute, so after one run neither
/// condition holds until isMuted is toggled again. Trace: unmuted and latched (stopMassMute true),
/// the player taps mute so isMuted becomes true, the second branch writes "Mute", sets volume 0 and
/// the muted style, and clears the latch; later frames do nothing until the next tap.
/// </summary>
public void SoundsMute()
{
    if (!isMuted && !stopMassMute)
		{
	    // Removing the key, rather than storing a value, is what Start checks to restore the
	    // unmuted state next time.
	    PlayerPrefs.DeleteKey("Mute");
	    soundStyleSwitch = soundStyle;
	    stopMassMute = true;
	    AudioListener.volume = 1.0f;
	    muteForGA = false;
	    } 
	 else if (isMuted && stopMassMute)
	 	{
	 	PlayerPrefs.SetString("Mute","Muting");
	    soundStyleSwitch = soundStyleMuted;
	    stopMassMute = false;
	    AudioListener.volume = 0.0f;	
	    // muteForGA mirrors the applied mute state: true after the muted branch, false after the
	    // unmuted one.
	    muteForGA = true;
	    }
}
}
