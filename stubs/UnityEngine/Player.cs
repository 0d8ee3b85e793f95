// Stand-in for the Unity player (the host program, not available here): starts a level and runs
// the typed commands from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		public static void Run(string[] args, Action<int> builder)
		{
			PlayerPrefs.file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
			PlayerPrefs.Read();
			Start(builder, args.Length > 0 ? int.Parse(args[0]) : 0);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				Do(line);
			}
		}

		public static void Start(Action<int> builder, int level)
		{
			Engine.builder = builder;
			Engine.Load(level);
		}

		public static void Reset()
		{
			Engine.objects.ToList().ForEach(Engine.Destroy);
			Engine.routines.Clear();
			Engine.invokes.Clear();
			PlayerPrefs.values.Clear();
			Time.timeScale = 1f;
			Engine.pending = -1;
		}

		public static void Do(string line)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (w.FirstOrDefault())
			{
			case "wait":
				// A wait of S seconds runs Math.Round(S × 60) frames at once, unlike the real
				// player, which runs frames in real time; so wait 0.01 gives one frame and wait
				// 3.5 gives 210.
				for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 60); i > 0; i--)
				{
					Engine.Frame();
				}
				break;
			case "tap":
				Input.touchCount = 1;
				Input.mousePosition = w.Length > 2 ? new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)) : Vector3.zero;
				Engine.Frame();
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(w[1]);
				Engine.Frame();
				break;
			case "click":
				UIButton b = Engine.all.OfType<UIButton>().FirstOrDefault(c => c.gameObject.name == w[1] && c.gameObject.activeInHierarchy);
				if (b == null || !b.enabled || !b.isEnabled)
				{
					Console.WriteLine("button " + w[1] + (b == null ? " is not shown" : " is disabled"));
				}
				else
				{
					b.onClick();
				}
				Engine.Frame();
				break;
			case "focus":
				Engine.Send("OnApplicationFocus", w[1] == "1");
				break;
			case "screen":
				Engine.objects.Where(o => o.transform.parent == null).ToList().ForEach(o => Print(o, o.name));
				break;
			default:
				Console.WriteLine("commands: wait S | tap [X Y] | key NAME | click NAME | focus 0|1 | screen");
				break;
			}
		}

		static void Print(GameObject go, string path)
		{
			if (!go.activeSelf)
			{
				return;
			}
			foreach (Component c in go.components)
			{
				Vector3 p = go.transform.position;
				string line = c switch
				{
					UIPanel => "panel " + path,
					UILabel l => "label " + path + ": " + l.text,
					UISprite s => "sprite " + path + ": " + s.spriteName + " (" + p.x + ", " + p.y + ")",
					UI2DSprite s => "2dsprite " + path + ": " + s.sprite2D?.name,
					UIButton b => "button " + path + ": " + (b.enabled && b.isEnabled ? "on" : "off") + (b.normalSprite == null ? "" : " " + b.normalSprite),
					_ => null
				};
				if (line != null)
				{
					Console.WriteLine(line);
				}
			}
			foreach (Transform child in go.transform.children)
			{
				Print(child.gameObject, path + "/" + child.gameObject.name);
			}
		}
	}
}
