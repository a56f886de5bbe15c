// Stand-in for the Unity engine (not rebuilt here): objects, components and the scene they live in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null and tests false.
		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => (object)a == null || (object)b == null ? !a == !b : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original, copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = prefab.transform.localScale;
			foreach (Component c in prefab.components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies fields shallowly, so array and other reference fields
				// stay shared between the prefab and every copy; Unity deep-copies serialized
				// fields.
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (MonoBehaviour b in copy.components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, "Awake");
			return copy;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			if (t > 0)
				Engine.After(t, () => Destroy(obj));
			else if (obj)
			{
				// Destruction is immediate here: the object tests false and leaves the scene at
				// once, where Unity waits until the end of the current frame's update.
				obj.destroyed = true;
				if (obj is GameObject go)
				{
					Engine.Objects.Remove(go);
					go.components.ForEach(c => c.destroyed = true);
				}
				else if (obj is Component c)
					c.gameObject.components.Remove(c);
			}
		}

		public static Object FindObjectOfType(System.Type type) => Engine.Live().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, inScene = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (inScene && c is MonoBehaviour b)
				Engine.Call(b, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		/// <summary>
		/// Only the flag changes; Unity also sends OnDisable or OnEnable.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Light light => GetComponent<Light>();
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke(string methodName, float time) { Engine.After(time, () => Engine.Call(this, methodName)); }
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		// No hierarchy here: local angles are the world angles.
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
		public Vector3 forward => rotation * Vector3.forward;
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true;
	}

	// A sphere of radius 0.5 times the largest scale component.
	public class Collider : Component
	{
		public bool isTrigger;
		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.localScale, b = other.transform.localScale;
			return Vector3.Distance(transform.position, other.transform.position) < 0.5f * (System.MathF.Max(a.x, System.MathF.Max(a.y, a.z)) + System.MathF.Max(b.x, System.MathF.Max(b.y, b.z)));
		}
	}

	public class WheelCollider : Collider
	{
		public bool isGrounded { get; internal set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Light : Component
	{
		public float intensity = 1;
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
		public static Camera main => (Camera)FindObjectOfType(typeof(Camera));
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = new Vector3(System.Numerics.Vector3.Transform((position - transform.position).N, System.Numerics.Quaternion.Inverse(transform.rotation.q)));
			float f = Screen.height / 2f / System.MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(Screen.width / 2f + v.x / v.z * f, Screen.height / 2f + v.y / v.z * f, v.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool mute;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			// Only prints the clip's name; Unity plays it from a temporary object at that point.
			if (!AudioListener.pause)
				System.Console.WriteLine("[sound] " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : System.Attribute
	{
		/// <summary>
		/// The type is ignored; Unity adds the required component when the class is added.
		/// </summary>
		public RequireComponent(System.Type type) { }
	}
}
