using UnityEngine;

public class FlightSystem : MonoBehaviour {
	public float Speed = 20;
	// Degrees per second at full input.
	public float RollSpeed = 60;
	public float PitchSpeed = 40;
	public float TurnSpeed = 30;
	public WeaponController WeaponControl;
	private Vector2 axis;
	private float turn;

	void Start () {
		WeaponControl = GetComponent<WeaponController>();
	}

	// Inputs add up until the next FixedUpdate applies and clears them.
	public void AxisControl (Vector2 input) {
		axis += input;
	}

	public void TurnControl (float input) {
		turn += input;
	}

	void FixedUpdate () {
		transform.Rotate(new Vector3(axis.y * PitchSpeed, turn * TurnSpeed, -axis.x * RollSpeed) * Time.fixedDeltaTime);
		rigidbody.velocity = transform.forward * Speed;
		axis = Vector2.zero;
		turn = 0;
	}
}
