// Stand-in for the Unity engine (not available here): the frame loop, messages, coroutines,
// invokes and level loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> all = new List<Component>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Call> invokes = new List<Call>();
		internal static double now;
		internal static int frame;
		internal static bool building;
		internal static int pending = -1;
		internal static Action<int> builder;
		static Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal class Call
		{
			public MonoBehaviour owner;
			public string name;
			public double due;
		}

		internal static MethodInfo Find(Type type, string name, int args = -1)
		{
			var key = (type, name, args);
			if (!cache.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
				{
					m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(i => i.Name == name && (args < 0 || i.GetParameters().Length == args));
				}
				cache[key] = m;
			}
			return m;
		}

		static void Message(Component c, string name, params object[] args)
		{
			Find(c.GetType(), name, args.Length)?.Invoke(c, args);
		}

		static bool Live(Component c)
		{
			return c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy && !c.dead;
		}

		internal static void Send(string name, params object[] args)
		{
			foreach (Component c in all.ToArray())
			{
				if (c.started && Live(c))
				{
					Message(c, name, args);
				}
			}
		}

		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awoken && !c.dead)
				{
					c.awoken = true;
					Message(c, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		internal static void Step(Coroutine r)
		{
			r.frame = frame;
			if (!r.it.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			// Any yielded value that is not a WaitForSeconds, a Coroutine included, resumes on the
			// next frame here, unlike Unity, where yielding a Coroutine waits until that coroutine
			// finishes.
			r.due = now + ((r.it.Current as WaitForSeconds)?.seconds ?? 0f) - 1e-6;
		}

		internal static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, active = src.active };
			go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.localEulerAngles = src.transform.localEulerAngles;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components.Where(c => !(c is Transform)))
			{
				map[c] = go.Add(c.Copy());
			}
			foreach (Transform child in src.transform.children)
			{
				Clone(child.gameObject, go.transform, map);
			}
			return go;
		}

		internal static void Destroy(Object obj)
		{
			obj.dead = true;
			if (obj is GameObject go)
			{
				objects.Remove(go);
				go.transform.children.ForEach(t => Destroy(t.gameObject));
				go.components.ToList().ForEach(Destroy);
			}
			else if (obj is Component c)
			{
				if (c.awoken)
				{
					Message(c, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				all.Remove(c);
				routines.RemoveAll(r => r.owner == c);
				invokes.RemoveAll(i => i.owner == c);
			}
		}

		/// <summary>
		/// Every frame advances time by exactly deltaTime and sends FixedUpdate at most once,
		/// unlike Unity, which runs FixedUpdate on its own fixed step, zero or more times per
		/// frame.
		/// </summary>
		internal static void Frame()
		{
			frame++;
			now += Time.deltaTime;
			Starts();
			if (Time.timeScale > 0)
			{
				Send("FixedUpdate");
			}
			Send("Update");
			foreach (Call i in invokes.Where(i => i.due <= now + 1e-6).ToArray())
			{
				invokes.Remove(i);
				Find(i.owner.GetType(), i.name, 0).Invoke(i.owner, null);
			}
			foreach (Coroutine r in routines.Where(r => r.due <= now && r.frame < frame).ToArray())
			{
				if (routines.Contains(r))
				{
					Step(r);
				}
			}
			Send("LateUpdate");
			Input.touchCount = 0;
			Input.key = null;
			if (pending >= 0)
			{
				Load(pending);
			}
		}

		static void Starts()
		{
			foreach (Component c in all.ToArray())
			{
				if (!c.started && c.awoken && Live(c))
				{
					c.started = true;
					Message(c, "Start");
				}
			}
		}

		// As in the player, a loaded level has run Start before anything of it is seen.
		internal static void Load(int level)
		{
			pending = -1;
			foreach (GameObject go in objects.Where(o => !o.kept && o.transform.parent == null).ToArray())
			{
				Destroy(go);
			}
			Console.WriteLine("level " + level);
			int first = all.Count;
			building = true;
			builder(level);
			building = false;
			all.Skip(first).ToList().ForEach(c => c.Built());
			objects.Where(o => o.transform.parent == null).ToList().ForEach(Wake);
			Starts();
		}
	}
}
