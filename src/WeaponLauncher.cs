using UnityEngine;

/// <summary>
/// One weapon of a WeaponController: it fires Missile ahead of its owner and reloads when empty.
/// </summary>
[System.Serializable]
public class WeaponLauncher {
	public Texture2D Icon;
	public GameObject Missile;
	public float Speed = 100;
	public float FireRate = 0.1f;
	public int Ammo = 10;
	public int AmmoMax = 10;
	public bool InfinityAmmo;
	public float ReloadTime = 1;
	// 1 when a reload starts, falling to 0 when it ends.
	public float ReloadingProcess;
	// How far ahead of the owner the missile appears.
	public float Offset = 2;
	private float nextShot;

	public void Shoot (GameObject owner) {
		if (ReloadingProcess > 0 || (Ammo <= 0 && !InfinityAmmo) || Time.time < nextShot)
			return;
		nextShot = Time.time + FireRate;
		Transform from = owner.transform;
		GameObject missile = (GameObject)Object.Instantiate(Missile, from.position + from.forward * Offset, from.rotation);
		missile.rigidbody.velocity = from.forward * Speed;
		if (!InfinityAmmo)
		{
			Ammo--;
			if (Ammo <= 0)
				ReloadingProcess = 1;
		}
	}

	public void Reload () {
		if (ReloadingProcess <= 0)
			return;
		ReloadingProcess -= Time.deltaTime / ReloadTime;
		if (ReloadingProcess <= 0)
		{
			ReloadingProcess = 0;
			Ammo = AmmoMax;
		}
	}
}
