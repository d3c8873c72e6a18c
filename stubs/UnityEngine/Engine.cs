// Stand-in for the Unity engine's player loop (the engine is not rebuilt here). The host registers
// one scene builder per build index, loads a scene, hands in the player's input and the contacts
// that physics would report, and runs frames of 1/60 s: Start, FixedUpdate, contacts, mouse,
// Update, coroutines, OnGUI, then the destroys and the scene load of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		public static readonly List<Action> Scenes = new List<Action>();
		public static event Action<int> SceneLoaded;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static int activeScene = -1;
		internal static int? pendingLoad;
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly List<Contact> contacts = new List<Contact>();
		static List<MonoBehaviour> awakening;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Vector3? mouseDown;
		static bool mouseUp;
		static GameObject mouseTarget;
		static KeyCode key;
		static float[] tap;

		class Contact
		{
			public GameObject a, b;
			public int frames;
			public bool entered;
		}

		// The active objects of the scene, in the order they came into it.
		public static GameObject[] Active()
		{
			return objects.Where(o => o.activeInHierarchy).ToArray();
		}

		// What OnGUI drew in the last frame.
		public static IReadOnlyList<GUIItem> Drawn { get { return GUI.drawn; } }

		public static void LoadScene(int index)
		{
			foreach(GameObject o in objects.ToArray())
				Remove(o);
			objects.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			contacts.Clear();
			mouseTarget = null;
			activeScene = index;
			awakening = new List<MonoBehaviour>();
			Scenes[index]();
			List<MonoBehaviour> built = awakening;
			awakening = null;
			foreach(MonoBehaviour b in built.Where(b => b.gameObject.inScene))
				Send(b, "Awake");
			if(SceneLoaded != null)
				SceneLoaded(index);
		}

		// Takes an object and its children out of the scene: a prefab, which gets no messages.
		public static GameObject Prefab(GameObject o)
		{
			o.inScene = false;
			objects.Remove(o);
			foreach(Transform child in o.transform)
				Prefab(child.gameObject);
			return o;
		}

		public static void MouseDown(Vector3 screenPosition)
		{
			mouseDown = screenPosition;
		}

		public static void MouseMove(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
		}

		public static void MouseUp()
		{
			mouseUp = true;
		}

		// A tap on the GUI, in GUI coordinates (from the top left).
		public static void Tap(float x, float y)
		{
			tap = new[] { x, y };
		}

		public static void KeyDown(KeyCode code)
		{
			key = code;
		}

		// A contact between two objects that lasts this many frames.
		public static void Touch(GameObject a, GameObject b, int frames)
		{
			contacts.Add(new Contact { a = a, b = b, frames = frames });
		}

		public static void Run(float seconds)
		{
			for(int i = 0; i < Math.Round(seconds / FrameTime); i++)
				Frame();
		}

		public static void Frame()
		{
			Input.keyDown = key;
			key = KeyCode.None;
			GUI.tap = tap;
			tap = null;
			var routines = coroutines.ToArray();
			foreach(MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			SendAll("FixedUpdate");
			Contacts();
			Mouse();
			SendAll("Update");
			foreach(var r in routines)
				if(!r.Key || !r.Value.MoveNext())
					coroutines.Remove(r);
			GUI.drawn.Clear();
			SendAll("OnGUI");
			foreach(Object o in pendingDestroy.ToArray())
				Remove(o);
			pendingDestroy.Clear();
			if(pendingLoad != null)
			{
				int index = pendingLoad.Value;
				pendingLoad = null;
				LoadScene(index);
			}
		}

		public static void Quit()
		{
			SendAll("OnApplicationQuit");
		}

		internal static void Awake(MonoBehaviour b)
		{
			if(awakening != null)
				awakening.Add(b);
			else
				Send(b, "Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if(routine.MoveNext())
				coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
		}

		// A copy of the object and its children in the scene; references between them point at
		// the copies.
		internal static GameObject Copy(GameObject source, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			var behaviours = copies.Values.OfType<MonoBehaviour>().ToArray();
			foreach(MonoBehaviour b in behaviours)
				foreach(FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if(f.GetValue(b) is Object value && copies.TryGetValue(value, out Object mapped))
						f.SetValue(b, mapped);
			foreach(MonoBehaviour b in behaviours)
				Awake(b);
			return copy;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject o = new GameObject(source.name) { tag = source.tag };
			o.SetActive(source.activeSelf);
			o.transform.SetParent(parent);
			o.transform.localPosition = source.transform.localPosition;
			o.transform.angle = source.transform.angle;
			copies[source] = o;
			copies[source.transform] = o.transform;
			foreach(Component c in source.components.Skip(1))
			{
				Component copy = (Component)c.CopyFields();
				copy.gameObject = o;
				o.components.Add(copy);
				copies[c] = copy;
			}
			foreach(Transform child in source.transform)
				Clone(child.gameObject, o.transform, copies);
			return o;
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if(o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			objects.Remove(g);
			g.transform.SetParent(null);
			foreach(Component part in g.components)
				part.destroyed = true;
			foreach(Transform child in g.transform)
				Remove(child.gameObject);
		}

		static MonoBehaviour[] Behaviours()
		{
			return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void SendAll(string message)
		{
			foreach(MonoBehaviour b in Behaviours())
				Send(b, message);
		}

		// A message is sent to every script of an active object in the scene that has a method of
		// that name, public or not, with the argument or without it.
		internal static void SendTo(GameObject o, string message, object argument = null)
		{
			if(o && o.inScene && o.activeInHierarchy)
				foreach(MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
					Send(b, message, argument);
		}

		static void Send(MonoBehaviour b, string message, object argument = null)
		{
			string id = b.GetType().FullName + "." + message;
			if(!methods.TryGetValue(id, out MethodInfo m))
				methods[id] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m == null || !b)
				return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch(TargetInvocationException e)
			{
				// As the engine does, the error is logged and the frame goes on.
				Console.WriteLine(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		// Trigger messages when either collider is a trigger, else collision messages; Enter on
		// the first frame, Stay on the frames after it.
		static void Contacts()
		{
			foreach(Contact c in contacts.ToArray())
			{
				if(!c.a || !c.b || c.frames-- <= 0)
				{
					contacts.Remove(c);
					continue;
				}
				Collider ca = c.a.GetComponent<Collider>();
				Collider cb = c.b.GetComponent<Collider>();
				string phase = c.entered ? "Stay" : "Enter";
				c.entered = true;
				if((ca && ca.isTrigger) || (cb && cb.isTrigger))
				{
					SendTo(c.a, "OnTrigger" + phase, cb);
					SendTo(c.b, "OnTrigger" + phase, ca);
				} else
				{
					SendTo(c.a, "OnCollision" + phase, new Collision { gameObject = c.b });
					SendTo(c.b, "OnCollision" + phase, new Collision { gameObject = c.a });
				}
			}
		}

		// OnMouseDown goes to the object under the pointer, OnMouseDrag to it each frame it is
		// held, OnMouseUp to it on release.
		static void Mouse()
		{
			if(mouseDown != null)
			{
				Input.mousePosition = mouseDown.Value;
				mouseDown = null;
				mouseTarget = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
				SendTo(mouseTarget, "OnMouseDown");
			} else if(mouseUp)
			{
				mouseUp = false;
				SendTo(mouseTarget, "OnMouseUp");
				mouseTarget = null;
			} else if(mouseTarget)
			{
				SendTo(mouseTarget, "OnMouseDrag");
			}
		}
	}
}
