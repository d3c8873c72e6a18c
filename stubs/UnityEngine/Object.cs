// Stand-in for the Unity engine (it is not rebuilt here): Object, Component and MonoBehaviour.
// A destroyed object equals null and is false as a bool; Destroy lands at the end of the frame;
// Instantiate copies an object with its children and components into the scene.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || (!a && !b);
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

		internal Object CopyFields()
		{
			return (Object)MemberwiseClone();
		}

		public static void Destroy(Object obj)
		{
			if(obj)
				Engine.pendingDestroy.Add(obj);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = Engine.Copy(source, position, rotation);
			if(original is GameObject)
				return copy as T;
			return copy.components[source.components.IndexOf(original as Component)] as T;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}
}
