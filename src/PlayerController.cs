/*
 * Turns keyboard, on-screen joystick and touch input into calls on this object's FlightSystem each
 * frame, and draws the fire texture and weapon-switch button. The GUI button only sets
 * changeweapon, which a later Update consumes. Nothing runs while Active is false or no
 * FlightSystem was found.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public bool Active = true;

	public GUISkin skin;
	
	FlightSystem flight;
	
	public Vector2 joypos;
	
	public Texture fire;
	public Texture weaponbutton;

	Rect fireRect;


	public bool Fire;

	public bool changeweapon;

	int i;

	
	// Use this for initialization
	void Start () {
		flight = GetComponent<FlightSystem>();
		// Touch positions use a bottom-left origin, so y from 0.1 to 0.3 of screen height matches
		// the fire texture drawn 0.7 to 0.9 down from the top in OnGUI.
		fireRect = new Rect(
			Screen.width - Screen.height*0.23f,
			Screen.height*0.1f,
			Screen.height*0.2f,
			Screen.height*0.2f);
	}
	public Joystick myjoystick1;
	// Update is called once per frame
	void Update () {
		
		if(!flight || !Active)	return;
		

		flight.AxisControl( 
		                   new Vector2(Input.GetAxis ("Horizontal") ,Input.GetAxis ("Vertical")));

		flight.AxisControl( 
		                   new Vector2(myjoystick1.position.x,myjoystick1.position.y));

		
		if(Input.GetKey(KeyCode.A)) 
			flight.TurnControl(-1);
		
		
		if(Input.GetKey(KeyCode.D)) 
			flight.TurnControl( 1);
		
		
		if (Input.GetKeyDown(KeyCode.R))
		{
			flight.WeaponControl.SwitchWeapon();
		}
		
		if (Input.GetKeyDown(KeyCode.F))
		{
			flight.WeaponControl.LaunchWeapon();
		}
		

		// Weapon 0 fires every frame a touch stays in the rect; other weapons fire only on a
		// touch's first frame.
		for (i=0; i < Input.touchCount; i++)
		{

			if(fireRect.Contains(Input.GetTouch(i).position)&& Input.touchCount>0 && flight.WeaponControl.CurrentWeapon == 0)
			{
				flight.WeaponControl.LaunchWeapon();
				
				
				
			}




			if(fireRect.Contains(Input.GetTouch(i).position))
			{
				

				
				
				
				if(Input.GetTouch(i).phase == TouchPhase.Began&& flight.WeaponControl.CurrentWeapon != 0)
				{
					flight.WeaponControl.LaunchWeapon();
					
					
					
				}

			}
			
		}


		
		
		
		
		
		if(changeweapon){
			flight.WeaponControl.SwitchWeapon();
			
			changeweapon = false;
		}
		
		
		
		
		
		
		
	}
	
	
	void OnGUI(){
		
		if(!GameUI.IsPause){


				
				GUI.DrawTexture(new Rect(Screen.width -Screen.height*0.23f, Screen.height*0.7f, Screen.height*0.2f, Screen.height*0.2f),fire);

			if(GUI.Button (new Rect(Screen.width -150 - 10,Screen.height -150-260,150,150),weaponbutton,skin.customStyles[0])){
				
				changeweapon = true;
				
				
			}
				
			
				
			
			
		}
		
		
		
	}
	
	
	
}
