// Stand-in for the on-screen joystick package: position is -1..1 on each axis from a touch inside touchZone, else zero.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Rect touchZone;
	public Vector2 position;

	void Update()
	{
		position = Vector2.zero;
		if (Input.touchCount > 0 && touchZone.Contains(Input.GetTouch(0).position))
		{
			Vector2 touch = Input.GetTouch(0).position;
			position = new Vector2((touch.x - touchZone.x) / touchZone.width * 2 - 1, (touch.y - touchZone.y) / touchZone.height * 2 - 1);
		}
	}
}
