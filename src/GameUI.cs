/*
 * Draws the in-game HUD and the pause, game-over, mission-complete and boundary-warning screens
 * with immediate-mode GUI, choosing one by the integer Mode. Update toggles between play and pause
 * on Escape and mutes audio while paused or when sound is switched off. OnGUI looks up GameManager
 * and PlayerController on each call, draws the screen for the current Mode and changes Mode when
 * buttons are pressed. Each mode sets or leaves Time.timeScale, and IsPause is recomputed from it
 * at the end of every OnGUI call. When the static totalDestroy count reaches 12 during play, the
 * mission-complete screen is shown.
 */
using UnityEngine;
using Vectrosity;
using System.Text;

public class GameUI : MonoBehaviour
{
	public GUISkin skin;
	public Texture2D Logo;
	/// <summary>
	/// Selects what OnGUI draws: 0 is the play HUD, 1 game over, 2 pause, 3 mission complete and 4
	/// the boundary warning. Update copies it into the static currentMode every frame.
	/// </summary>
	public int Mode;
	public Texture pauseBtn;
	public Texture texBG;
	public static bool IsPause;
	public Texture restart;
	public Texture mainmenu;
	public Texture resume;
	/// <summary>
	/// Static counter shown as "Left Targets n/12". Reaching 12 while in play mode ends the
	/// mission.
	/// </summary>
	public static int totalDestroy;
	public Texture ok;
	public GameObject control;
	public GameObject control1;
	public Texture pausetx;
	public Texture touchtx;
	public Texture keyboardtx;
	public Texture touch_pause;
	public Texture key_pause;
	public bool touch;
	public bool keyboard;
	/// <summary>
	/// Set when pausing. The pause screen clears it as soon as it shows an interstitial, so each
	/// pause shows one ad rather than one per OnGUI call.
	/// </summary>
	bool showad=false;
	/// <summary>
	/// Ratio of the screen height to a 640-pixel reference. For example, a screen 1280 pixels high
	/// gives 2, so the 25-point HUD font becomes 50.
	/// </summary>
	float multiplier = 1f;

	GameObject[] destinations;

    void Awake () 
    { 
       AdsManager.SharedObject().HideBanner();     
    }

	// Use this for initialization
	void Start () 
	{
		AdsManager.SharedObject().HideBanner();
		touch=true;
		keyboard=false;
		// The counter is static, so without this reset the count would carry over into a reloaded
		// level.
		totalDestroy=0;
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
			// Update recomputes AudioListener.pause every frame, so this value only lasts until
			// the next Update.
			AudioListener.pause = pauseStatus;    		
	}
	
	public static int currentMode;
	// Update is called once per frame
	void Update () 
	{

        currentMode = Mode;

		multiplier = Screen.height / 640f;			
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape works only in play or pause mode. On the game-over, mission-complete and
			// boundary screens it does nothing.
			if(Mode == 2 || Mode == 0)
			{
				IsPause = !IsPause;
				
				if(IsPause)
				{
					showad=true;
					Mode = 2;
				}
				else
				{
					Mode = 0;
				}		
			}
		}
		
		// Audio is muted while paused or whenever the SoundOn preference holds the string "False".
		if(	PlayerPrefs.GetString("SoundOn") == "False" || IsPause == true)
		{
			AudioListener.pause =true;
		}
		else
		{
			AudioListener.pause =false;
		}
	}
	
	public void OnGUI()
	{
		// Resized on every call because multiplier follows the current screen height.
		skin.customStyles[1].fontSize = (int) (25*multiplier);
		
		GameManager thisGame = (GameManager)GameObject.FindObjectOfType(typeof(GameManager));
		PlayerController thisController = (PlayerController)GameObject.FindObjectOfType(typeof(PlayerController));

		
		
		if(skin) 
		{
			GUI.skin = skin;
		}
	
		switch(Mode)
		{
			case 0:
				
				if(GUI.Button(new Rect(Screen.width -Screen.width*0.09f, Screen.height*0.08f, Screen.width*0.1f, Screen.height*0.1f), pauseBtn, skin.customStyles[0])==true)
				{
						showad = true;
						IsPause = true;
						if(IsPause)
						{
							Mode = 2;
						}
						else
						{
							Mode = 0;
						}	
				}
				// Play mode restores normal time on every call. This also unfreezes the game after
				// Escape returns Mode to 0, since Update changes only Mode.
				Time.timeScale = 1f;
				if(thisController)
				{
					WeaponController weapon = thisController.GetComponent<WeaponController>();
					// Player input is re-enabled on every call in play mode. Every other mode
					// switches it off.
					thisController.Active = true;
					GUI.skin.label.alignment = TextAnchor.UpperLeft;
					

					
					GUI.Label(new Rect(25*multiplier,30*multiplier, 250 *multiplier,30*multiplier),"Killed "+thisGame.Killed.ToString(),skin.customStyles[1]);
					GUI.Label(new Rect(25*multiplier,1*multiplier, 250 *multiplier,30*multiplier),"Left Targets "+totalDestroy+"/12",skin.customStyles[1]);
				

					
					// At 12 targets the on-screen joysticks are destroyed, an interstitial and a
					// banner are shown, and Mode switches to 3. The next OnGUI call then sets
					// timeScale to 0.
					if(totalDestroy==12 && Mode!=3)
					{
						Destroy(GameObject.Find("JoystickBG"));
						Destroy(GameObject.Find("RightJoystick"));
						AdsManager.SharedObject().ShowInterstitialAd();
						AdsManager.SharedObject().ShowBanner();
						Mode=3;
						
					}
					
					GUI.Label(new Rect(25*multiplier,60*multiplier, 250 *multiplier,30*multiplier),"Score "+thisGame.Score.ToString(),skin.customStyles[1]);
					
					GUI.skin.label.alignment = TextAnchor.UpperRight;
					// These armor and ammo positions are fixed pixel offsets and are not scaled by
					// multiplier.
					GUI.Label(new Rect(Screen.width-195,20, 250,40),"ARMOR "+thisController.GetComponent<DamageManager>().HP,skin.customStyles[1]);
					if(weapon.WeaponLists[weapon.CurrentWeapon].Icon)
						 GUI.DrawTexture(new Rect(Screen.width-160*multiplier, Screen.height-410*multiplier, 150*multiplier, 150*multiplier), weapon.WeaponLists[weapon.CurrentWeapon].Icon);
					
					GUI.skin.label.alignment = TextAnchor.UpperRight;
					// Shown only when the weapon is empty and reloading. The percentage is
					// floor((1 - ReloadingProcess) * 100), so 0.25 displays "Reloading 75%".
					if(weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0 && weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess > 0)
					{
						if(!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
							GUI.Label(new Rect(Screen.width-152,Screen.height-430, 250,40),"Reloading "+Mathf.Floor((1-weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess)*100)+"%",skin.customStyles[1]);
					}
					else
					{
						if(!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
							GUI.Label(new Rect(Screen.width-60,Screen.height-430, 250,40),weapon.WeaponLists[weapon.CurrentWeapon].Ammo.ToString(),skin.customStyles[1]);
					}
					
					GUI.skin.label.alignment = TextAnchor.UpperLeft;
				}
			break;

			case 1:
				if(thisController)
				{
					thisController.Active = false;
				}
				Screen.lockCursor=false;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height) , texBG);
				GUI.Label(new Rect(Screen.width*0.38f, Screen.height*0.15f, Screen.height*0.6f,Screen.height*0.4f),"Game Over",skin.customStyles[2]);

				if(GUI.Button(new Rect(Screen.width*0.38f, Screen.height*0.35f, Screen.height*0.15f,Screen.height*0.196f),restart,skin.customStyles[0])==true)
				{
					Load();
					Application.LoadLevel(Application.loadedLevelName);
				}
				
				if(GUI.Button(new Rect(Screen.width*0.56f, Screen.height*0.35f, Screen.height*0.15f,Screen.height*0.196f),mainmenu,skin.customStyles[0])==true)
				{
					Load();
					Application.LoadLevel("Mainmenu");
				}
			break;
			
			case 2:
				if(thisController)
				{
					thisController.Active = false;
				}
				Screen.lockCursor=false;
				// Freezing time here makes the end of OnGUI set IsPause to true.
				Time.timeScale = 0f;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height) , pausetx);
				
				// Start sets touch to true and keyboard to false. An overlay is drawn only when
				// exactly one of the two is set.
				if(touch==true && keyboard==false)
				{
					GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height) , touch_pause);
					GUI.Label(new Rect(Screen.width*0.6f, Screen.height*0.1f, Screen.height*0.9f,Screen.height*0.7f),"Paused",skin.customStyles[2]);
				}
				
				if(touch==false && keyboard==true)
				{
					GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height) , key_pause);
					GUI.Label(new Rect(Screen.width*0.6f, Screen.height*0.1f, Screen.height*0.9f,Screen.height*0.7f),"Paused",skin.customStyles[2]);
				}
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.75f, Screen.height*0.15f,Screen.height*0.196f),resume,skin.customStyles[0])==true)
				{
					// Setting timeScale back to 1 here makes IsPause false at the end of this same
					// call.
					Mode=0;
					Time.timeScale=1f;
					AdsManager.SharedObject().HideBanner();
				}
				
				if(GUI.Button(new Rect(Screen.width*0.83f, Screen.height*0.75f, Screen.height*0.15f,Screen.height*0.196f),mainmenu,skin.customStyles[0])==true)
				{
					Time.timeScale=1f;
					Mode=0;
					Load();
					Application.LoadLevel("Mainmenu");
				}

				if(showad==true)
				{
					showad=false;
					// This runs on the first pause frame only, because showad was cleared just
					// before it.
					AdsManager.SharedObject().ShowInterstitialAd();
				}
			break;
			
			
				case 3:
				if(thisController)
				{
					thisController.Active = false;
				}
				Screen.lockCursor=false;
				Time.timeScale = 0f;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height) , texBG);
				GUI.Label(new Rect(Screen.width*0.29f, Screen.height*0.15f, Screen.height*0.9f,Screen.height*0.7f),"Mission Complete",skin.customStyles[2]);


			
				if(GUI.Button(new Rect(Screen.width*0.57f, Screen.height*0.4f, Screen.height*0.15f,Screen.height*0.196f),mainmenu,skin.customStyles[0])==true)
				{
					Time.timeScale=1f;
					Mode=0;
					Application.LoadLevel("Mainmenu");
				}
				if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.4f, Screen.height*0.15f,Screen.height*0.196f),restart,skin.customStyles[0])==true)
				{
					Time.timeScale=1f;
					Load();
					Mode=0;
					Application.LoadLevel(Application.loadedLevelName);
				}
				break;
				
				case 4:
				if(thisController)
				{
					thisController.Active = false;
				}
				Screen.lockCursor=false;
				skin.customStyles[4].fontSize = (int) (45*multiplier);
				skin.customStyles[4].alignment = TextAnchor.UpperCenter;
				// The warning is drawn as a panel covering the centre half of the screen. Unlike
				// pause and mission complete, this mode does not change timeScale.
				GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.height*0.23f, Screen.width*0.5f, Screen.height*0.5f) , texBG);
				
				GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.28f, Screen.width*0.5f, Screen.height*0.5f),"You have crossed the \n defined boundary..!!",skin.customStyles[4]);
				if(GUI.Button(new Rect(Screen.width*0.446f, Screen.height*0.57f, Screen.height*0.17f,Screen.height*0.17f),ok,skin.customStyles[0])==true)
				{
					Mode=0;
					Time.timeScale=1f;
				}
				break;

		}	
		
		// IsPause is derived purely from timeScale. Modes 2 and 3 therefore count as paused, while
		// modes 1 and 4 keep whatever timeScale was already set.
		IsPause = (Time.timeScale == 0f);
	}
	
	void Load()
	{
		// Only sets the large Android activity indicator style. Callers invoke it just before
		// loading a level.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	}

}
