// Stand-in for the Unity engine: objects, components and behaviours, only what the scripts and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool alive { get { return true; } }

		// Unity's null: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || !a.alive;
			bool bNull = (object)b == null || !b.alive;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original)
		{
			return Host.Clone((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Host.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// The object goes at the end of the frame.
		public static void Destroy(Object obj)
		{
			Host.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool destroyed;
		internal List<Component> components = new List<Component>();

		// Stand-in's own: a prefab is kept out of the scene and only cloned.
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			Add(new Transform());
			if(!prefab)
			{
				Host.scene.Add(this);
			}
		}

		internal override bool alive { get { return !destroyed; } }

		public Transform transform { get { return (Transform)components[0]; } }

		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.scene.FindAll(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		internal override bool alive { get { return gameObject.alive; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}
}
