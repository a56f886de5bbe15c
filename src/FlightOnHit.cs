/*
 * When this object collides with anything whose tag appears in Tag, it plays a random SoundOnHit
 * clip at its position and passes Damage and the other object to an attached DamageManager.
 */
using UnityEngine;

public class FlightOnHit : MonoBehaviour {
	public AudioClip[] SoundOnHit;
	
	public string[] Tag = new string[] {"Scene"};
	public int Damage = 100;
	
	private void Start () 
	{
	
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		bool isHit = false;
		for (int i=0;i<Tag.Length;i++)
		{
			if (collision.gameObject.tag == Tag[i])
			{
				isHit = true;
			}
		}
		if (isHit)
		{
			// The length check keeps Random.Range(0,0) from indexing an empty clip array.
			if (SoundOnHit.Length>0)
				AudioSource.PlayClipAtPoint( SoundOnHit[Random.Range(0,SoundOnHit.Length)], transform.position);
			if (GetComponent<DamageManager>()) 
				GetComponent<DamageManager>().ApplyDamage(Damage, collision.gameObject);
		}
	}

}
