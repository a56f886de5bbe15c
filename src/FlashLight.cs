using UnityEngine;

[RequireComponent (typeof(Light))]
public class FlashLight : MonoBehaviour
{
	public float LightMult = 2;
	
	// Update is called once per frame
	void Update () {
		if (light == null) return;
		// Intensity drops by LightMult per second: at 2, an intensity of 4 is gone in 2 seconds.
		light.intensity -= LightMult * Time.deltaTime;
	}
}
