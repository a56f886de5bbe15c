/*
 * Turns this object toward the nearest object carrying one of the target tags, and fires the
 * chosen weapon slot once it roughly faces that object. With no target, each frame scans every
 * tag, keeps the closest match, picks a random weapon index and records the time. Three seconds
 * later the target is dropped, so the next frame scans again.
 */
using UnityEngine;

public class AILook : MonoBehaviour {
	private int indexWeapon = 0;
	public string[] TargetTag = { "Enemy" };
	private GameObject target;
	private WeaponController weapon;
	private float timeAIattack;

	// Use this for initialization
	void Start () {
		weapon = GetComponent<WeaponController>();
	}
	
	// Update is called once per frame
	void Update () {
		if (target)
		{
			Quaternion rot = Quaternion.LookRotation(target.transform.position - transform.position);
			// A Lerp factor of deltaTime * 3 eases the turn; at 60 fps each frame closes about 5%
			// of the remaining angle.
			transform.rotation = Quaternion.Lerp(transform.rotation, rot, Time.deltaTime * 3);
			Vector3 normDir = (target.transform.position - transform.position).normalized;
			// The dot product of two unit vectors is the cosine of the angle between them, so the
			// 0.9 threshold below means within about 26 degrees.
			float aim = Vector3.Dot(normDir, transform.forward);

			//弾発射範囲の差
			if (aim > 0.9f && weapon)
			{
				weapon.LaunchWeapon(indexWeapon);
			}
			
			//目標が3秒後変更する
			if (Time.time > timeAIattack + 3)
			{
				target = null;
			}
		}
		else
		{
			for (int x = 0; x < TargetTag.Length; x++)
			{
				if (GameObject.FindGameObjectsWithTag(TargetTag[x]).Length > 0)
				{
					GameObject[] go = GameObject.FindGameObjectsWithTag(TargetTag[x]);
					float dist = int.MaxValue;

					for (int i = 0; i < go.Length; i++)
					{
						float curDist = Vector3.Distance(go[i].transform.position, transform.position);
						
						if (dist > curDist)
						{
							dist = curDist;
							target = go[i];
							if (weapon)
							{
								//ランダムな武器を選択する
								indexWeapon = Random.Range(0, weapon.WeaponLists.Length);
							}
							timeAIattack = Time.time;
						}
					}
				}
			}
		}
	}
}
