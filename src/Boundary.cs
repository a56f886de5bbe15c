using UnityEngine;

/// <summary>
/// Sits on a trigger collider around the play area; the player leaving it brings GameUI's boundary warning.
/// </summary>
public class Boundary : MonoBehaviour {

	void OnTriggerExit (Collider other) {
		if (other.GetComponent<PlayerController>())
		{
			GameUI gameui = (GameUI)FindObjectOfType(typeof(GameUI));
			if (gameui)
				gameui.Mode = 4;
		}
	}
}
