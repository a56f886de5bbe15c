/*
 * Holds an owner's weapons. Update advances every launcher's reload each frame, LaunchWeapon fires
 * the current or the given one, and SwitchWeapon cycles the index back to 0.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {
	public WeaponLauncher[] WeaponLists;
	public int CurrentWeapon = 0;

	void Update () {
		for (int i = 0; i < WeaponLists.Length; i++)
		{
			WeaponLists[i].Reload();
		}
	}

	public void LaunchWeapon () {
		LaunchWeapon(CurrentWeapon);
	}

	public void LaunchWeapon (int index) {
		WeaponLists[index].Shoot(gameObject);
	}

	public void SwitchWeapon () {
		CurrentWeapon++;
		if (CurrentWeapon >= WeaponLists.Length)
			CurrentWeapon = 0;
	}
}
