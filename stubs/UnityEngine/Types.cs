// Stand-in for the Unity engine (not available here): values, time, input, saved preferences,
// resources, sound, animation, physics and the platform services; no renderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 one = new Vector3(1, 1, 1);

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1);
		public static readonly Color yellow = new Color(1, 0.92f, 0.016f);

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color x, Color y, float t)
		{
			return new Color(Mathf.Lerp(x.r, y.r, t), Mathf.Lerp(x.g, y.g, t), Mathf.Lerp(x.b, y.b, t), Mathf.Lerp(x.a, y.a, t));
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float v, float min, float max) { return Math.Clamp(v, min, max); }
		public static int Clamp(int v, int min, int max) { return Math.Clamp(v, min, max); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Random
	{
		static System.Random rnd = new System.Random();

		public static void InitState(int seed) { rnd = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
				{
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				}
				while (v.x * v.x + v.y * v.y + v.z * v.z > 1f);
				return v;
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Every frame lasts a fixed sixtieth of a second scaled by timeScale, unlike Unity, where
		/// deltaTime is the measured frame time; at timeScale 0 nothing moves though frames still
		/// run.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode { LeftArrow, RightArrow, Escape }

	public static class Input
	{
		internal static KeyCode? key;
		public static int touchCount;
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode k) { return key == k; }
	}

	public enum SystemLanguage { Korean, Japanese, English }

	public static class Application
	{
		public static bool isEditor = false;
		public static int targetFrameRate;

		public static SystemLanguage systemLanguage
		{
			get
			{
				// The language comes from the LANG environment variable, unlike Unity, which asks
				// the device; anything not starting with ko or ja gives English.
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("ko") ? SystemLanguage.Korean : lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}

		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void OpenURL(string url) { Console.WriteLine("url " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		internal static string file;

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			// Every set is written to the file at once, unlike Unity, which saves to disk on Save
			// or at quit.
			Write();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Write();
		}

		internal static void Read()
		{
			if (File.Exists(file))
			{
				values = File.ReadAllLines(file).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1]));
			}
		}

		static void Write()
		{
			if (file != null)
			{
				File.WriteAllLines(file, values.Select(p => p.Key + " " + p.Value));
			}
		}
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = path, bytes = File.ReadAllBytes(file) };
		}

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(Sprite))
			{
				// A sprite is made from the path's file name without looking for any file, unlike
				// Unity, which gives null for a missing resource.
				return new Sprite { name = Path.GetFileName(path) } as T;
			}
			return Load(path) as T;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			PlayOneShot(clip);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip c)
		{
			if (volume > 0f)
			{
				Console.WriteLine("sound " + c.name);
			}
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		List<AnimationClip> clips = new List<AnimationClip>();

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			clips.Add(clip);
		}

		public AnimationClip GetClip(string name) { return clips.FirstOrDefault(c => c.name == name); }
		public bool Play(string name) { return GetClip(name) != null; }
	}

	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	public class AnimationCurve
	{
		Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float t)
		{
			int i = Array.FindIndex(keys, k => k.time >= t);
			if (i <= 0)
			{
				return i < 0 ? keys[keys.Length - 1].value : keys[0].value;
			}
			Keyframe a = keys[i - 1], b = keys[i];
			return Mathf.Lerp(a.value, b.value, (t - a.time) / (b.time - a.time));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public bool Contains(Vector3 p)
		{
			// Only x and y are checked; z is ignored, unlike Unity.
			return Math.Abs(p.x - center.x) <= size.x / 2f && Math.Abs(p.y - center.y) <= size.y / 2f;
		}
	}

	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = p }; }
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size;
		public Bounds bounds { get { return new Bounds { center = transform.position + center, size = size }; } }
	}

	public class BoxCollider2D : Behaviour
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			// Direction and distance are ignored: a hit is any enabled, active box whose x-y
			// bounds contain the screen point itself, since ScreenPointToRay here keeps the point
			// as the origin.
			return Engine.all.OfType<BoxCollider>().Where(c => c.enabled && c.gameObject.activeInHierarchy && c.bounds.Contains(ray.origin))
				.Select(c => new RaycastHit { collider = c }).ToArray();
		}
	}

	public class AndroidJavaObject
	{
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }
		public void Call(string methodName, params object[] args) { Console.WriteLine("android " + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}

	public static class Social
	{
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("social score " + score + " " + board);
			callback?.Invoke(true);
		}

		public static void ReportProgress(string id, double progress, Action<bool> callback)
		{
			Console.WriteLine("social achievement " + id);
			callback?.Invoke(true);
		}

		public static void ShowLeaderboardUI() { Console.WriteLine("social leaderboard"); }
		public static void ShowAchievementsUI() { Console.WriteLine("social achievements"); }
	}
}
