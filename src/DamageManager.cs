/*
 * Holds an object's hit points; ApplyDamage lowers them and, on the hit that takes HP to zero or
 * below, hands off to Dead, which spawns the effect, ends the game when player is "Player", and
 * destroys the object 0.3 seconds later.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour {
	
	public AudioClip[] HitSound;
	public GameObject Effect;
	
	public string player = "Enemy";
	public int HP = 100;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	public void ApplyDamage(int damage,GameObject killer){
		
		// Stops repeat deaths, since the 0.3 second destroy delay leaves the object able to be hit
		// again.
		if(HP<=0)
			return;
		
		
		// Sound plays unless the stored SoundOn preference is exactly "False".
		if(HitSound.Length > 0 && PlayerPrefs.GetString("SoundOn")!="False")
			AudioSource.PlayClipAtPoint(HitSound[Random.Range(0,HitSound.Length)],transform.position);
		
		HP -=damage;
		
		if(HP <= 0){
			if(gameObject.GetComponent<FlightOnDead>()){
				gameObject.GetComponent<FlightOnDead>().OnDead(killer);
			}
			
			Dead ();
			
		}

	}

	void ShowAds(){
		AdsManager.SharedObject().ShowInterstitialAd();
		AdsManager.SharedObject().ShowBanner();
	}
	
	void Dead(){
		
		if(Effect){
			GameObject g = (GameObject)Instantiate(Effect,transform.position,transform.rotation);
			
			if(rigidbody && g.rigidbody)
				g.rigidbody.velocity = rigidbody.velocity;
		}
		
		if(player == "Player"){
			Invoke ("ShowAds",0.2f);
			Destroy (GameObject.Find ("JoystickBG"));
			Destroy (GameObject.Find ("RightJoystick"));
			(FindObjectOfType(typeof(GameManager)) as GameManager).GameOver();
		}
		Destroy(gameObject,0.3f);

	}
	
}
