// Stand-in for the Unity engine (it is not rebuilt here): GameObject, with its name, tag, active
// state and components. A new GameObject lands in the scene; components are found on the object
// itself first, then on its active children.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if(inScene && component is MonoBehaviour behaviour)
				Engine.Awake(behaviour);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return Family().SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		// This object, then its active children and theirs, depth first.
		IEnumerable<GameObject> Family()
		{
			yield return this;
			foreach(Transform child in transform)
				if(child.gameObject.activeSelf)
					foreach(GameObject o in child.gameObject.Family())
						yield return o;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Active().Where(o => o.CompareTag(tag)).ToArray();
		}
	}
}
