/*
 * Runs the title screen with immediate-mode GUI, showing a main menu, a quit confirmation, a help
 * overlay or a settings overlay depending on the isQuit, help and setting flags. Awake seeds the
 * sound and music preferences on first launch. Start configures AdsManager with platform-specific
 * IDs, initializes it, applies the music preference to MenuAudio and shows ads. Update rescales
 * the layout and handles Escape, and LateUpdate closes the overlays. The settings buttons write
 * straight to PlayerPrefs, which OnGUI reads again every frame.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Scale factor against a 640-pixel-high reference layout, recomputed each Update; on a
	/// 1080-pixel-high screen it is 1080/640 = 1.6875.
	/// </summary>
	private float multiplier=1;
	public GUISkin skin;
	public Texture2D Logo;
	public Texture musicOnText;
	public Texture musicOffText;
	public Texture texShare;
	public Texture texBG;
	public Texture texApp;
	public Texture texSoundOn;
	public Texture texSoundOff;
	public Texture texQuit;
	public Texture mission;
	public GameObject MenuAudio;
	public Texture istryme;
	public Texture settingbtn;
	public Texture helpbtn;
	bool setting;
	public Texture settingtex;
	public Texture okTex;
	bool help;
	public Texture helptex;
	private Rect rectTryMe = new Rect(0, Screen.height - Screen.height * .256F, Screen.height * .256F, Screen.height * .256F);
	private bool istexTryMe;
	/// <summary>
	/// Static, so an open quit dialog stays open across scene loads within the same process.
	/// </summary>
	public static bool isQuit;
	public static bool isquit;
	/// <summary>
	/// Static and cleared on first use, so the interstitial appears only on the first Start in a
	/// process and not on later returns to the menu.
	/// </summary>
	private static bool showAd = true;
	void Awake()
	{	
		// Seeds both toggles as "True" so the later string comparisons treat sound and music as on
		// by default.
		if(!PlayerPrefs.HasKey("FirstLaunch"))
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.SetInt("FirstLaunch", 1);
			PlayerPrefs.Save();
		}
	}
	void OnApplicationPause(bool pauseStatus) 
	{
		AudioListener.pause = pauseStatus;
	}
	void Start () { 	
		AdsManager adMan = AdsManager.SharedObject();
		if (Application.platform == RuntimePlatform.Android)
		{
			adMan.AdmobBannerID = "YOUR_ANDROID_ADMOB_BANNER_ID";
			adMan.AdmobInterstitialID = "YOUR_ANDROID_ADMOB_INTERSTITIAL_ID";
			adMan.StartAppID = "YOUR_ANDROID_STARTAPP_APP_ID";
		}
		else
		{
			adMan.AdmobBannerID = "YOUR_IOS_ADMOB_BANNER_ID";
			adMan.AdmobInterstitialID = "YOUR_IOS_ADMOB_INTERSTITIAL_ID";
			adMan.StartAppID = "YOUR_IOS_STARTAPP_APP_ID";
		}
		adMan.PlaceBannerAtTop = true;
		adMan.StartAppAccountID = "YOUR_STARTAPP_ACCOUNT_ID";
		
		adMan.Initialize();
		// Any stored value other than "True" mutes the menu music.
		if(PlayerPrefs.GetString("MusicOn")=="True")
		{
			MenuAudio.audio.mute = false;
		}
		else
		{
			MenuAudio.audio.mute = true;
		}

		if (showAd)
		{
			showAd = false;
			adMan.ShowInterstitialAd();
		}
		
		adMan.ShowBanner(); // show it
	
	}
	
	void Update()
	{
		multiplier = Screen.height / 640.0f;
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape toggles the quit dialog only when no overlay is open. Update runs before
			// LateUpdate, so pressing Escape with help open skips the toggle here, and then
			// LateUpdate closes help in the same frame.
			if (!help && !setting)
			{
				isQuit = !isQuit;	
			}

		}
		
	}
	
	void LateUpdate()
	{	
		// GetKey is true on every frame the key is held, so both overlays stay closed for as long
		// as Escape is down.
		if(Input.GetKey(KeyCode.Escape))
		{
			help = false;
			setting = false;
		}	
	}

	public void OnGUI()
	{
		if (skin)
		{	
			GUI.skin = skin;	
		}
		
		// While the quit dialog is up, the main menu buttons are not drawn.
		if(isQuit)
		{
			GUI.DrawTexture (new Rect(Screen.width / 2 - Logo.width / 2 * multiplier, Screen.height / 1.9f - 300*multiplier, Logo.width * multiplier, Logo.height * multiplier), Logo);

			GUI.DrawTexture(new Rect(Screen.width * .25f, Screen.height * .3F, Screen.width * .5f, Screen.height * .421f), texQuit); 
			
			// These buttons draw no content, so what the player sees here comes from texQuit and
			// the style. The left button quits, and the right one, shifted by .335 of the width,
			// dismisses the dialog.
			if (GUI.Button(new Rect(Screen.width * .26f, Screen.height * .3F + Screen.height*.28f, Screen.height*.25f, Screen.height*.13f),string.Empty, skin.customStyles[0]))
			{
				Application.Quit();
		
			}
			if (GUI.Button(new Rect(Screen.width * .26f + Screen.width*.335f, Screen.height * .3F + Screen.height*.28f, Screen.height*.25f, Screen.height*.13f),string.Empty, skin.customStyles[0]))
			{
				isQuit = false;
			}
		}
		
		else if (!setting && !help)
		{

			GUI.DrawTexture (new Rect(Screen.width/2-Logo.width/2*multiplier+150*multiplier, Screen.height/1.9f-250*multiplier, Logo.width /1.5f*multiplier, Logo.height /1.5f*multiplier), Logo);


				// The x position is a fixed 150 pixels, while the button's size scales with screen
				// width.
				if (GUI.Button(new Rect(150, Screen.height * .45f, Screen.width*.1f, Screen.width*.1f), texApp, skin.customStyles[0]))
				{
				if (Application.platform == RuntimePlatform.Android)
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				}
				else
				{
					
				
					Application.OpenURL("https://itunes.apple.com/us/developer/example-studio/id0000000000");
				}
					
				}
			if(GUI.Button(new Rect(Screen.width* .7f, Screen.height * .45f, Screen.width*.1f, Screen.width*.1f),texShare, skin.customStyles[0]))
			{
				
					
	
					if (Application.platform == RuntimePlatform.Android)
					{
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.air.fighter.simulator");
					}
					else
					{
						Application.OpenURL("https://itunes.apple.com/us/app/air-fighter-simulator/id0000000000?ls=1&mt=8");
					}
					
			
			}

			if(GUI.Button(new Rect(Screen.width* .85f, Screen.height * .75f, Screen.width*.1f, Screen.width*.1f),settingbtn, skin.customStyles[0]))
			{
				setting = true;
			}
			if(GUI.Button(new Rect(Screen.width* .05f, Screen.height * .75f, Screen.width*.1f, Screen.width*.1f),helpbtn, skin.customStyles[0]))
			{
				help = true;
			}

			// Load starts the busy indicator before the level load is requested, so the indicator
			// is already up while "Modern" loads.
			if(GUI.Button(new Rect(Screen.width* .4f , Screen.height * .7f, Screen.height*.296f, Screen.height*.182f),mission, skin.customStyles[0]))
			{
				Load();
				Application.LoadLevel("Modern");
					
			}
		}
		
		if (help)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),helptex); 
			if (GUI.Button(new Rect(Screen.width* .7f,Screen.height*.8f, Screen.width*.1f, Screen.height*.1f),okTex, skin.customStyles[0]))
			{
				help =false;
			}

		}
		if (setting)
		{
			GUI.DrawTexture(new Rect(Screen.width * .153f,Screen.height*.16f, Screen.width *.7f, Screen.height*.7f),settingtex); 
			// Each toggle shows the texture for the current stored state, and a click flips and
			// saves it. Music is also muted or unmuted at once on MenuAudio, while the sound
			// setting has no immediate effect here.
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .45f, Screen.width *.31f, Screen.height*.1f),texSoundOn, skin.customStyles[0]))
				{
					PlayerPrefs.SetString("SoundOn","False");
					PlayerPrefs.Save();
				}
			}
			else
			{
				if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .45f, Screen.width *.31f, Screen.height*.1f),texSoundOff, skin.customStyles[0]))
				{
					PlayerPrefs.SetString("SoundOn","True");
					PlayerPrefs.Save();
					
				}
				
			}
			if(PlayerPrefs.GetString("MusicOn")=="True")
			{
				if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .57f, Screen.width *.31f, Screen.height*.1f),musicOnText, skin.customStyles[0]))
				{
					PlayerPrefs.SetString("MusicOn","False");
					MenuAudio.audio.mute = true;
					PlayerPrefs.Save();
				}
			}
			else
			{
				if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .57f, Screen.width *.31f, Screen.height*.1f),musicOffText, skin.customStyles[0]))
				{
					PlayerPrefs.SetString("MusicOn","True");
					MenuAudio.audio.mute = false;
					PlayerPrefs.Save();
				}
			}
			
			
			if (GUI.Button(new Rect(Screen.width * .44f, Screen.height * .7f, Screen.width *.13f, Screen.height*.13f),okTex, skin.customStyles[0]))
			{
				setting =false;
			}
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		}
	}
	



	/// <summary>
	/// Starts the handheld's large busy indicator. It is called only from the mission button, just
	/// before the scene change.
	/// </summary>
	private void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
