/*
 * Flies a plane-like object each frame using throttle and brake sliders, with steering from either
 * a joystick or the accelerometer. OnGUI draws the sliders and buttons and writes the static
 * throttle and brake values. Update reads those values to change currentSpeed, tilt the transform
 * toward target angles, swing the airbrakes and move the object forward. Start must run first,
 * because it scales maxSpeed by the average local scale, which also scales the acceleration and
 * lerp rates. Gravity is on only while a wheel touches the ground.
 */
using UnityEngine;
using JTUtilities;

public class EngineScript : MonoBehaviour {
	private bool useAccel;
	public Transform topAirbrake;
	public Transform bottomAirbrake;
	public float AirFriction = 1.0f;
	public float maxSpeed = 100.0f;
	public WheelCollider wheelCollider1;
	public WheelCollider wheelCollider2;
	public WheelCollider wheelCollider3;
	public static float throtleValue;
	public static float brakeValue;
	public float currentSpeed;
	
	private float CaliberationX;
	private float CaliberationY;
	private float scaleAvg=1.0f;
	private bool Caliberate = true;
	public GameObject joystick;
	float GetValue(float v){
		// Sizes are given for a 480-pixel-wide screen, so on a 960-wide screen GetValue(20)
		// returns 40.
		return v * Screen.width / 480.0f;
	}
	void OnGUI() {
		// The top value is 1 and the bottom value is 0, so full throttle sits at the top of the
		// slider.
		throtleValue = GUI.VerticalSlider(new Rect(GetValue(20), GetValue(20), GetValue(60), GetValue(100)), throtleValue, 1.0f, 0.0f);
		brakeValue   = GUI.VerticalSlider(new Rect(Screen.width-GetValue(30), GetValue(20), GetValue(60), GetValue(100)), brakeValue, 1.0f, 0.0f);
		if (useAccel && GUI.Button(new Rect(GetValue(20), GetValue(200), GetValue(70), GetValue(50)), "Caliberate"))
			JTUAccelerometer.Caliberate();
		if( GUI.Button( new Rect( GetValue(20), GetValue(140), GetValue(70), GetValue(50 )), (useAccel) ? "Joystick":"Accel.Mtr" ) ){
			useAccel = !useAccel;
			joystick.SetActive(!useAccel);
		}
	}
	void Start () {
		// The screen stays on during tilt steering.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		scaleAvg = ( transform.localScale.x + transform.localScale.y + transform.localScale.z )/3.0f;
		// For example, a scale of (2,2,2) gives scaleAvg 2, which turns the default maxSpeed of
		// 100 into 200.
		maxSpeed *= scaleAvg;
		joystick.SetActive(!useAccel);
	}
	
	// Update is called once per frame
	void Update () {
		//plane engine values
		rigidbody.useGravity = wheelCollider1.isGrounded || wheelCollider2.isGrounded || wheelCollider3.isGrounded;
		// While airborne, physics velocity is cleared, so only the Translate call at the end moves
		// the object.
		if ( !rigidbody.useGravity )
			rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;

		if (throtleValue > 0 && currentSpeed < maxSpeed)
		{
			// The limit is checked before the add, so speed can pass maxSpeed by up to one frame's
			// step.
			currentSpeed += Time.deltaTime * throtleValue * 5 * scaleAvg;
		}
		if (brakeValue > 0)
		{
			currentSpeed -= Time.deltaTime * brakeValue * 5 * scaleAvg;
			if (currentSpeed < 0) currentSpeed = 0;
		}

		float x, y;
		if( !useAccel ){
			x = joystick.GetComponent<Joystick>().position.x;
			y =-joystick.GetComponent<Joystick>().position.y;
		}
		else {
			x = JTUAccelerometer.x * 2.0f;
			y =-JTUAccelerometer.y * 2.0f;
		}
		//roll
		if ( Mathf.Abs(y) > 0 ){
			Vector3 ea = transform.eulerAngles;
			// The target pitch grows with speed: with y=1 it is -80 degrees at maxSpeed and -40
			// degrees at half speed.
			ea.x = Mathf.LerpAngle( ea.x, -80.0f * y * currentSpeed/maxSpeed, 2.0f * Time.deltaTime * scaleAvg);
			transform.eulerAngles = ea;
		}else{
			Vector3 ea = transform.eulerAngles;
			ea.x = Mathf.LerpAngle( ea.x, 0, 2.0f * Time.deltaTime * scaleAvg);
			transform.eulerAngles = ea;
		}
		//yaw
		if ( Mathf.Abs(x) > 0 ){
			Vector3 ea = transform.eulerAngles;
			// With x=1 at maxSpeed the object turns 40 degrees per second and banks toward -80
			// degrees.
			ea.y = ea.y + 20.0f * Time.deltaTime * x * currentSpeed/(maxSpeed/2.0f);
			ea.z = Mathf.LerpAngle( ea.z, -40.0f * x * currentSpeed/(maxSpeed/2.0f), 2.0f * Time.deltaTime * scaleAvg);
			transform.eulerAngles = ea;
		}else{
			Vector3 ea = transform.eulerAngles;
			ea.z = Mathf.LerpAngle( ea.z, 0, 2.0f * Time.deltaTime * scaleAvg);
			transform.eulerAngles = ea;
		}

		//airbrake angle control ( 0 - 60 )
		Vector3 ea2 = topAirbrake.localEulerAngles;
		ea2.x = Mathf.LerpAngle( ea2.x, -60.0f * brakeValue, 1.0f * Time.deltaTime * scaleAvg);
		topAirbrake.localEulerAngles = ea2;
		Vector3 ea3 = bottomAirbrake.localEulerAngles;
		ea3.x = Mathf.LerpAngle( ea3.x, 60.0f * brakeValue, 1.0f * Time.deltaTime * scaleAvg);
		bottomAirbrake.localEulerAngles = ea3;

		// While airborne, the object sinks at 2 units per second when stopped, 1 at half speed and
		// 0 at maxSpeed.
		Vector3 Lv = Vector3.forward * currentSpeed * Time.deltaTime - ((!rigidbody.useGravity) ? 2.0f*Vector3.up * (1.0f-currentSpeed/maxSpeed) * Time.deltaTime : Vector3.zero );
		transform.Translate(Lv);
	}
}
