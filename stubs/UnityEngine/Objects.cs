// Stand-in for the Unity engine (not available here): objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;

		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || (a is null || a.dead) && (b is null || b.dead);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Engine.Clone(go, null, map);
			foreach (Component c in map.Values.OfType<Component>())
			{
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (var f in t.GetFields(Engine.Any | System.Reflection.BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v is Object && map.ContainsKey(v))
						{
							f.SetValue(c, map[v]);
						}
					}
				}
			}
			Engine.Wake(copy);
			return (Object)map[original];
		}

		/// <summary>
		/// Destruction happens at once here, OnDestroy included, unlike Unity, which destroys the
		/// object after the current frame's updates.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.all.OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = Add(new Transform());
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// No OnEnable or OnDisable message is sent here, unlike Unity; turning an object on only
		/// sends Awake to components not yet woken.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value)
			{
				Engine.Wake(this);
			}
			else
			{
				Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Add(new T());
			Engine.Wake(this);
			return c;
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			Engine.all.Add(c);
			return c;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return transform.GetComponentsInChildren<T>();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken;
		internal bool started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>(gameObject.components.OfType<T>());
			foreach (Transform child in transform.children.Where(t => t.gameObject.activeSelf))
			{
				list.AddRange(child.GetComponentsInChildren<T>());
			}
			return list.ToArray();
		}

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}

		internal virtual void Built()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			var m = Engine.Find(GetType(), methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine r = new Coroutine { owner = this, it = routine };
			Engine.routines.Add(r);
			Engine.Step(r);
			return r;
		}

		public void StopAllCoroutines()
		{
			Engine.routines.RemoveAll(r => r.owner == this);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call { owner = this, name = methodName, due = Engine.now + time });
		}

		public void CancelInvoke(string methodName = null)
		{
			Engine.invokes.RemoveAll(c => c.owner == this && (methodName == null || c.name == methodName));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform p;

		public Transform parent
		{
			get { return p; }
			set
			{
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				Engine.Wake(gameObject);
			}
		}

		public Vector3 position
		{
			// World position is the parent's position plus the local one, ignoring the parent's
			// rotation and scale, unlike Unity.
			get { return p == null ? localPosition : p.position + localPosition; }
			set { localPosition = p == null ? value : value - p.position; }
		}

		public Vector3 eulerAngles
		{
			get { return localEulerAngles; }
			set { localEulerAngles = value; }
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator it;
		internal double due;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
