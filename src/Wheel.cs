using UnityEngine;

public class Wheel : MonoBehaviour
{
	public Vector3 Axis = Vector3.one;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Axis is in degrees per second; the default turns one degree per second on each axis.
		transform.Rotate(Axis * Time.fixedDeltaTime);
	}
}
