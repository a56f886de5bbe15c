using UnityEngine;

public class Indicator : MonoBehaviour {
	public bool Show = true;
	public NavMode Mode;
	public Texture2D Crosshair_in;
	public Vector2 CrosshairOffset;
	public Texture2D NavEnemy;
	public FlightSystem flight;

	protected void Start () {
		flight = GetComponent<FlightSystem>();
	}

	// A mark over each enemy in front of the main camera; GUI y runs down from the top.
	protected void DrawNavEnemy () {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		for (int i = 0; i < enemies.Length; i++)
		{
			Vector3 point = Camera.main.WorldToScreenPoint(enemies[i].transform.position);
			if (point.z > 0)
			{
				GUI.DrawTexture(new Rect(point.x - NavEnemy.width / 2, Screen.height - point.y - NavEnemy.height / 2, NavEnemy.width, NavEnemy.height), NavEnemy);
			}
		}
	}
}
