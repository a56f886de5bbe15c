/*
 * Reacts when another collider enters this trigger by matching the entering object's exact name
 * against twelve building names: large, middle and small tents and a wooden house, each in sets
 * numbered 1 to 3. On a match, it spawns the fire prefab at the building's position with this
 * object's rotation. It then destroys the building, increments the static GameUI.totalDestroy
 * counter and adds 20 points through the scene's GameManager. Any other name does nothing.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {
	public GameObject fire;
	public GUISkin myskin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider collisionObject) 
		
	{
		
		
	
		 // The GameManager lookup runs on every trigger entry, even when the name matches no case.
		 GameManager gm = FindObjectOfType(typeof(GameManager)) as GameManager;

		// Matching is by exact, case-sensitive name, so copies made by Instantiate, which get
		// "(Clone)" appended to their name, match no case.
		switch (collisionObject.gameObject.name)
		{
		 // All twelve cases run the same four steps, so a new building type needs its own case
		 // repeating them.
		 case "Large Tent1":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			// totalDestroy is read through the type, so this count is shared by every instance of
			// this component.
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;

		case "Middle Tent1":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;

		case "Small Tent1":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;

		case "WoodenHouse1":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;

		 case "Large Tent2":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;
		 
		case "Middle Tent2":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;
		 
		case "Small Tent2":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;
		 
		case "WoodenHouse2":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;
		 
		 case "Large Tent3":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;
		 
		case "Middle Tent3":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;
		 
		case "Small Tent3":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;
		 
		case "WoodenHouse3":
			Instantiate(fire,collisionObject.gameObject.transform.position,this.transform.rotation);
			Destroy(collisionObject.gameObject);
			GameUI.totalDestroy++;
			gm.AddScore(20);
			break;

		}
	}
}
