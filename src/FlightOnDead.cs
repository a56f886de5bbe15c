/*
 * Component with an empty virtual OnDead(killer) for subclasses to override.
 */
using UnityEngine;

public class FlightOnDead : MonoBehaviour {
	
	private void Start () 
	{
	
	}

	public virtual void OnDead(GameObject killer) 
	{
		
	}
}
