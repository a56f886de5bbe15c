/*
 * Lays out the objects of the two scenes that Program registers, and Engine.Load runs each builder
 * after destroying the previous scene. Modern builds the player, a row of targets, two enemies, a
 * boundary trigger, a grounded plane and a few loose objects. Every component goes through Add,
 * which fills the public fields that are still null. Shots and flashes come from Engine.Prefab, so
 * they stay out of the scene, and only their Instantiate copies get frames and collisions.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the two scenes that the game loads by name out of its own classes, as the editor would have laid them out.
/// </summary>
public static class Scenes
{
	public static void Mainmenu()
	{
		GameObject music = new GameObject("MenuAudio");
		Add<AudioSource>(music);
		Add<MainMenu>(new GameObject("Menu")).MenuAudio = music;
	}

	// The player flies along +z from the middle of the play area, through the line of targets, toward Enemy1.
	public static void Modern()
	{
		Add<GameManager>(new GameObject("GameManager"));
		Add<GameUI>(new GameObject("GameUI"));
		Joystick joystick = Add<Joystick>(new GameObject("JoystickBG"));
		// Zones use the same coordinates as the touch command's X Y.
		joystick.touchZone = new Rect(0, 0, 300, 300);
		Add<Joystick>(new GameObject("RightJoystick")).touchZone = new Rect(480, 0, 300, 240);

		GameObject fire = Flash("Fire"), explosion = Flash("Explosion");
		GameObject bullet = Prefab("Bullet", false), missile = Prefab("Missile", true);
		// Only the bullet is tagged, which matches the Bullet tag that Hits gives each
		// FlightOnHit; Instantiate copies the tag to every shot.
		bullet.tag = "Bullet";
		Add<CollisionDetection>(missile).fire = fire;

		GameObject player = Solid("Player", new Vector3(0, 20, 0), 2);
		player.tag = "Player";
		Add<Rigidbody>(player);
		Add<Camera>(player);
		Add<FlightSystem>(player);
		// Index 0 is the endless gun. Index 1 is the missile: four shots, one every 0.5 s, then a
		// 1 s reload.
		Add<WeaponController>(player).WeaponLists = new[] {
			new WeaponLauncher { Icon = Art("GunIcon"), Missile = bullet, InfinityAmmo = true },
			new WeaponLauncher { Icon = Art("MissileIcon"), Missile = missile, Ammo = 4, AmmoMax = 4, FireRate = 0.5f, ReloadTime = 1 } };
		Add<PlayerController>(player).myjoystick1 = joystick;
		DamageManager damage = Add<DamageManager>(player);
		damage.player = "Player";
		damage.HitSound = new[] { new AudioClip { name = "Hit" } };
		damage.Effect = explosion;
		Hits(player, 25);
		Add<ModernIndicator>(player).Mode = NavMode.Cockpit;

		string[] kinds = { "Large Tent", "Middle Tent", "Small Tent", "WoodenHouse" };
		// For i = 0..11 this gives Large Tent1, Middle Tent1, Small Tent1, WoodenHouse1, then
		// Large Tent2 and so on, at z = 40, 45, ... 95. Each has radius 1 and they sit 5 apart, so
		// no two overlap.
		for (int i = 0; i < 12; i++)
			Solid(kinds[i % 4] + (i / 4 + 1), new Vector3(0, 20, 40 + 5 * i), 2);
		Enemy("Enemy1", new Vector3(0, 20, 300), bullet, explosion);
		Enemy("Enemy2", new Vector3(-80, 60, -150), bullet, explosion);
		// The radius is 0.5 × 200 = 100 around the player's start, so Enemy1 at z 300 lies outside
		// it.
		GameObject area = Solid("Boundary", new Vector3(0, 20, 0), 200);
		area.GetComponent<Collider>().isTrigger = true;
		Add<Boundary>(area);

		GameObject plane = new GameObject("Plane2");
		plane.transform.position = new Vector3(500, 1, 0);
		Add<Rigidbody>(plane);
		EngineScript engine = Add<EngineScript>(plane);
		engine.maxSpeed = 30;
		// Each wheel sits at the plane's position with scale 1. The runway's radius is 50, and 1 <
		// 0.5 × (1 + 100), so all three wheels are grounded from the first physics step.
		engine.wheelCollider1 = Add<WheelCollider>(plane);
		engine.wheelCollider2 = Add<WheelCollider>(plane);
		engine.wheelCollider3 = Add<WheelCollider>(plane);
		engine.topAirbrake = new GameObject("TopAirbrake").transform;
		engine.bottomAirbrake = new GameObject("BottomAirbrake").transform;
		engine.joystick = joystick.gameObject;
		Solid("Runway", new Vector3(500, 0, 0), 100);
		Add<Wheel>(new GameObject("Propeller")).Axis = new Vector3(0, 0, 360);
		Add<BasicController>(new GameObject("Box")).transform.position = new Vector3(-500, 0, 0);
	}

	static void Enemy(string name, Vector3 position, GameObject bullet, GameObject explosion)
	{
		GameObject enemy = Solid(name, position, 2);
		enemy.tag = "Enemy";
		Add<AILook>(enemy).TargetTag = new[] { "Player" };
		Add<WeaponController>(enemy).WeaponLists = new[] { new WeaponLauncher { Missile = bullet, InfinityAmmo = true, FireRate = 1, Speed = 60 } };
		Add<DamageManager>(enemy).Effect = explosion;
		Hits(enemy, 50);
	}

	static void Hits(GameObject target, int damage)
	{
		FlightOnHit hit = Add<FlightOnHit>(target);
		hit.Tag = new[] { "Bullet" };
		hit.Damage = damage;
	}

	static GameObject Solid(string name, Vector3 position, float size)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = Vector3.one * size;
		Add<Collider>(go);
		return go;
	}

	static GameObject Prefab(string name, bool trigger)
	{
		GameObject shot = Engine.Prefab(name);
		shot.transform.localScale = Vector3.one * 0.5f;
		Add<Rigidbody>(shot);
		// As a trigger, the missile gets OnTriggerEnter; the bullet gets OnCollisionEnter instead.
		Add<Collider>(shot).isTrigger = trigger;
		return shot;
	}

	static GameObject Flash(string name)
	{
		GameObject flash = Engine.Prefab(name);
		Add<Light>(flash).intensity = 4;
		Add<FlashLight>(flash);
		return flash;
	}

	static Texture2D Art(string name) => new Texture2D(64, 64) { name = name };

	// Adds the component and gives what the editor would: blank art named after its field, a skin with five styles, empty arrays.
	static T Add<T>(GameObject go) where T : Component, new()
	{
		// AddComponent runs Awake on scene objects before the loop below, so Awake still sees the
		// null fields.
		T c = go.AddComponent<T>();
		// GetFields gives public fields only. A field set by its initializer keeps that value, and
		// value-type fields are never null.
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
		{
			// For example, a field named Crosshair_in gets a 64x64 texture named Crosshair_in,
			// which then shows in the recorded GUI lines.
			if (typeof(Texture).IsAssignableFrom(f.FieldType))
				f.SetValue(c, Art(f.Name));
			else if (f.FieldType == typeof(GUISkin))
				f.SetValue(c, new GUISkin { customStyles = Enumerable.Range(0, 5).Select(i => new GUIStyle()).ToArray() });
			else if (f.FieldType.IsArray)
				f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
		}
		return c;
	}
}
