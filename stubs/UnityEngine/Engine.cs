// Stand-in for the Unity host: the scene, the player loop and the level-load message. The calls
// here are the host's part (a scene's building, a frame, a key press), made by the example and
// the tests; the game scripts never call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> _pressed = new HashSet<KeyCode>();
		internal static int pendingLevel = -1;
		static bool _loading;
		static int _frame;

		/// <summary>A coroutine: the iterator, the game time it sleeps until and the frame it last ran in.</summary>
		internal class Routine
		{
			public string name;
			public IEnumerator body;
			public bool dead;
			float _wake;
			int _frame = -1;

			public void Step()
			{
				_frame = Engine._frame;
				if (!body.MoveNext()) { dead = true; return; }
				WaitForSeconds wait = body.Current as WaitForSeconds;
				_wake = Time.time + (wait == null ? 0 : wait.seconds);
			}

			public bool Due { get { return !dead && _frame < Engine._frame && Time.time >= _wake; } }
		}

		/// <summary>Empties the scene, the saved settings and the services: a fresh start.</summary>
		public static void Clear()
		{
			foreach (GameObject g in objects.ToList()) Destroy(g);
			resources.Clear();
			keysDown.Clear();
			_pressed.Clear();
			pendingLevel = -1;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Social.Reset();
		}

		/// <summary>Builds a scene as loading it would: every object built wakes once all are there.</summary>
		public static void Load(Action build)
		{
			_loading = true;
			try { build(); }
			finally { _loading = false; }
			foreach (GameObject g in objects.ToList())
				if (g.transform.parent == null && g.InScene && g.activeSelf) Propagate(g, true);
		}

		/// <summary>Keeps an object out of the scene as a prefab, so it never runs.</summary>
		public static GameObject Prefab(GameObject root)
		{
			root.prefab = true;
			return root;
		}

		/// <summary>Registers an asset under the name Resources.Load finds it by.</summary>
		public static void Resource(string name, Object asset)
		{
			if (asset is GameObject root) Prefab(root);
			resources[name] = asset;
		}

		/// <summary>Presses a key: Input.GetKeyDown sees it in the next frame.</summary>
		public static void Press(KeyCode key) { _pressed.Add(key); }

		/// <summary>Every live component of type T in the scene on an active object.</summary>
		public static IEnumerable<T> Find<T>()
		{
			return objects.Where(g => g.InScene && g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();
		}

		/// <summary>One frame of dt real seconds.</summary>
		public static void Step(float dt)
		{
			_frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			keysDown = _pressed;
			_pressed = new HashSet<KeyCode>();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Broadcast("OnLevelWasLoaded", level);
			}
			foreach (MonoBehaviour b in Find<MonoBehaviour>().Where(b => b.live && !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			Broadcast("Update");
			foreach (MonoBehaviour b in Find<MonoBehaviour>())
			{
				foreach (Routine r in b.routines.ToList())
					if (r.Due) r.Step();
				b.routines.RemoveAll(r => r.dead);
			}
			Broadcast("LateUpdate");
		}

		static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Find<MonoBehaviour>())
				if (b.live) Send(b, message, args);
		}

		/// <summary>Calls a message by name, any visibility; nothing happens when the script has none.</summary>
		internal static object Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { return method == null ? null : method.Invoke(b, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		/// <summary>Awake once, then OnEnable, for a component of an active object in the scene.</summary>
		internal static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || _loading || !b || !c.gameObject.InScene || !c.gameObject.activeInHierarchy) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b && b.enabled && !b.live && c.gameObject.activeInHierarchy)
			{
				b.live = true;
				Send(b, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour b)
		{
			if (!b.live) return;
			b.live = false;
			Send(b, "OnDisable");
		}

		internal static void Toggle(MonoBehaviour b)
		{
			if (b.enabled) Wake(b);
			else Sleep(b);
		}

		/// <summary>Wakes or puts to sleep the scripts of an object and its active children.</summary>
		internal static void Propagate(GameObject g, bool active)
		{
			if (!g.activeSelf) return;
			foreach (Component c in g.components.ToList())
			{
				if (active) Wake(c);
				else if (c is MonoBehaviour b)
				{
					Sleep(b);
					b.routines.Clear();
				}
			}
			foreach (Transform child in g.transform.children.ToList()) Propagate(child.gameObject, active);
		}

		internal static void Destroy(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject g)
			{
				g.transform.parent = null;
				foreach (Transform t in g.transform.Tree().ToList())
				{
					foreach (Component c in t.gameObject.components.ToList()) Destroy(c);
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b) Sleep(b);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>Copies an object with its children and components; references into the copied
		/// hierarchy are pointed at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, copies);
			foreach (Component c in copies.Values.OfType<Component>())
			{
				if (c is Transform) continue;
				for (Type t = c.GetType(); t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						if (value is Object o && copies.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
						else if (value is Object[] array)
						{
							Object[] repointed = (Object[])array.Clone();
							for (int i = 0; i < repointed.Length; i++)
								if (repointed[i] is Object e && copies.TryGetValue(e, out Object m)) repointed[i] = m;
							f.SetValue(c, repointed);
						}
					}
			}
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			if (!original.activeSelf) copy.SetActive(false);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component k = (Component)c.Copy();
				if (k is MonoBehaviour b)
				{
					b.awoken = b.started = b.live = false;
					b.routines = new List<Routine>();
				}
				copy.components.Add(k);
				copies[c] = k;
			}
			foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, copies);
			return copy;
		}

		internal static GameObject Spawn(GameObject copy)
		{
			if (copy.activeSelf) Propagate(copy, true);
			return copy;
		}
	}
}
