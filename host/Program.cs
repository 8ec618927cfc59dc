using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using com.garlator.utils;
using com.garlator.model.controller.tap;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// Does the Unity player's part: starts scene 0 (which loads the game scene), runs frames and
	/// plays the commands read from standard input, one a line:
	/// wait SECONDS | tap | hold SECONDS | touch OBJECT | click OBJECT METHOD [ARGS] | key NAME | show | quit.
	/// End of input quits; on quit the game gets OnApplicationQuit (and saves).
	/// Usage: Host [SAVE_DIR] (default ./save). Set HOST_VERBOSE=1 for the game's own log.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string saveDir = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "save");
			Debug.verbose = Environment.GetEnvironmentVariable("HOST_VERBOSE") == "1";
			Game game = Game.Start(saveDir);
			Console.WriteLine("started; save folder " + Path.GetFullPath(saveDir));

			string line;
			while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal)) continue;
				if (!game.Run(line, Console.Out)) break;
			}
			game.Quit();
			Console.WriteLine("quit; errors logged: " + Debug.errorCount);
			return 0;
		}
	}

	/// <summary>
	/// A running game: the start and the commands of the host, also used by the tests.
	/// </summary>
	public class Game
	{
		/// <summary>Seconds of game time per frame.</summary>
		public const float FrameTime = 0.05f;

		/// <summary>Where a touch lands on the screen (the hero shoots at the enemy in front).</summary>
		private static readonly Vector2 TouchPosition = new Vector2(540f, 960f);

		private Game()
		{
		}

		/// <summary>
		/// Starts a fresh world on <paramref name="saveDir"/>: network time is asked of this machine,
		/// scene 0 is loaded and frames run until the game scene has started.
		/// </summary>
		public static Game Start(string saveDir)
		{
			Directory.CreateDirectory(saveDir);
			PlayerLoop.ResetWorld();
			Application.SetPersistentDataPath(Path.GetFullPath(saveDir));
			DateUtils.srvs = new string[] { "127.0.0.1" };
			SceneBuilder.Register();
			PlayerLoop.LoadScene(0);
			Game game = new Game();
			// The loader asks for scene 1 in its first frame; the game scene then starts.
			game.Wait(3f);
			return game;
		}

		/// <summary>Runs frames for this much game time.</summary>
		public void Wait(float seconds)
		{
			PlayerLoop.Run(seconds, FrameTime);
		}

		/// <summary>
		/// A finger on the enemy: it goes down in one frame and up in the next. Like a touch on the
		/// device, it reaches both the touch input (HandInput reads it as a tap) and, through the event
		/// system, the pointer handlers of the tap area under it (TapControl); then the shot flies for
		/// <paramref name="shotFlight"/> seconds (0: quick taps one after another).
		/// </summary>
		public void Tap(float shotFlight = 0.5f)
		{
			TapControl tapArea = UnityEngine.Object.FindObjectOfType<TapControl>();
			PointerEventData pointer = new PointerEventData(EventSystem.current) { position = TouchPosition, pressPosition = TouchPosition };
			Input.SetTouches(new Touch { fingerId = 0, position = TouchPosition, phase = TouchPhase.Began });
			tapArea.OnPointerDown(pointer);
			PlayerLoop.Step(FrameTime);
			Input.SetTouches(new Touch { fingerId = 0, position = TouchPosition, phase = TouchPhase.Ended });
			tapArea.OnPointerUp(pointer);
			tapArea.OnPointerClick(pointer);
			PlayerLoop.Step(FrameTime);
			PlayerLoop.Run(shotFlight, FrameTime);
		}

		/// <summary>
		/// A finger held still on the enemy for this long, then lifted: the game's touch handler
		/// (HandInput) takes 0.5 s of stillness as a press (the hero charges) and the lift as a
		/// release (a charge past 0.5 s fires the mega shot). As with a tap, the tap area's pointer
		/// handlers get the finger down, up and the click; then the shots fly for a few frames.
		/// </summary>
		public void Hold(float seconds)
		{
			TapControl tapArea = UnityEngine.Object.FindObjectOfType<TapControl>();
			PointerEventData pointer = new PointerEventData(EventSystem.current) { position = TouchPosition, pressPosition = TouchPosition };
			Input.SetTouches(new Touch { fingerId = 0, position = TouchPosition, phase = TouchPhase.Began });
			tapArea.OnPointerDown(pointer);
			PlayerLoop.Step(FrameTime);
			for (float held = 0f; held < seconds; held += FrameTime)
			{
				Input.SetTouches(new Touch { fingerId = 0, position = TouchPosition, phase = TouchPhase.Stationary });
				PlayerLoop.Step(FrameTime);
			}
			Input.SetTouches(new Touch { fingerId = 0, position = TouchPosition, phase = TouchPhase.Ended });
			tapArea.OnPointerUp(pointer);
			tapArea.OnPointerClick(pointer);
			PlayerLoop.Step(FrameTime);
			PlayerLoop.Run(0.5f, FrameTime);
		}

		/// <summary>
		/// A finger on the active object named OBJECT (the fairy, the falling chest, a critical-click
		/// target): the event system's click reaches its pointer handlers and, when its collider is
		/// enabled, the object gets OnMouseDown; then a frame runs.
		/// </summary>
		public bool Touch(string objectName, TextWriter output)
		{
			GameObject target = PlayerLoop.Find(objectName);
			if (target == null)
			{
				output.WriteLine("error: no active object " + objectName);
				return false;
			}
			PointerEventData pointer = new PointerEventData(EventSystem.current) { position = TouchPosition, pressPosition = TouchPosition };
			foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
			{
				handler.OnPointerClick(pointer);
			}
			// OnMouseDown comes only through an enabled collider.
			Collider collider = target.GetComponent<Collider>();
			if (collider != null && collider.enabled) PlayerLoop.SendMouseDown(target);
			PlayerLoop.Step(FrameTime);
			return true;
		}

		/// <summary>Sends OnApplicationQuit (the game saves) unless the game already quit.</summary>
		public void Quit()
		{
			PlayerLoop.Quit();
		}

		/// <summary>Runs one command line; false when it asks to quit.</summary>
		public bool Run(string line, TextWriter output)
		{
			string[] words = Words(line);
			switch (words[0])
			{
				case "wait":
					float seconds;
					if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					{
						output.WriteLine("error: wait SECONDS");
						return true;
					}
					Wait(seconds);
					return true;
				case "tap":
					Tap();
					return true;
				case "hold":
					float held;
					if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out held))
					{
						output.WriteLine("error: hold SECONDS");
						return true;
					}
					Hold(held);
					return true;
				case "touch":
					if (words.Length < 2)
					{
						output.WriteLine("error: touch OBJECT");
						return true;
					}
					Touch(words[1], output);
					return true;
				case "click":
					if (words.Length < 3)
					{
						output.WriteLine("error: click OBJECT METHOD [ARGS]");
						return true;
					}
					Click(words[1], words[2], words.Length > 3 ? words[3..] : new string[0], output);
					return true;
				case "key":
					KeyCode key;
					if (words.Length < 2 || !Enum.TryParse(words[1], true, out key))
					{
						output.WriteLine("error: key NAME (e.g. Escape)");
						return true;
					}
					Input.SetKeyDown(key);
					PlayerLoop.Step(FrameTime);
					Input.SetKeyUp(key);
					PlayerLoop.Step(FrameTime);
					return true;
				case "show":
					Show(output);
					return true;
				case "quit":
					return false;
				default:
					output.WriteLine("error: unknown command " + words[0] + " (wait, tap, hold, touch, click, key, show, quit)");
					return true;
			}
		}

		/// <summary>The words of a command line; a word in double quotes may hold spaces ("Cell 0").</summary>
		private static string[] Words(string line)
		{
			List<string> words = new List<string>();
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(line, "\"([^\"]*)\"|\\S+"))
			{
				words.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Value);
			}
			return words.ToArray();
		}

		/// <summary>
		/// What a button's onClick does: calls the public METHOD, with ARGS converted to its
		/// parameter types, on a component of the active object named OBJECT; then a frame runs.
		/// OBJECT may also be the end of an object's path ("PlayerShop/Scroller/Cell 0"), for names
		/// that repeat. An argument for a component parameter names the object carrying it.
		/// </summary>
		public bool Click(string objectName, string methodName, string[] args, TextWriter output)
		{
			GameObject target = objectName.Contains("/") ? FindByPath(objectName) : PlayerLoop.Find(objectName);
			if (target == null)
			{
				output.WriteLine("error: no active object " + objectName);
				return false;
			}
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
			{
				foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
				{
					if (m.Name != methodName || m.GetParameters().Length != args.Length) continue;
					object[] values;
					if (!TryConvert(m.GetParameters(), args, out values)) continue;
					try
					{
						m.Invoke(mb, values);
					}
					catch (TargetInvocationException e)
					{
						Debug.LogException(e.InnerException ?? e);
					}
					PlayerLoop.Step(FrameTime);
					return true;
				}
			}
			output.WriteLine("error: no public method " + methodName + " with " + args.Length + " argument(s) on " + objectName);
			return false;
		}

		/// <summary>The first active object whose path is, or ends with, <paramref name="path"/>.</summary>
		private static GameObject FindByPath(string path)
		{
			foreach (GameObject go in PlayerLoop.Objects)
			{
				if (!go.activeInHierarchy) continue;
				string goPath = PlayerLoop.PathOf(go);
				if (goPath == path || goPath.EndsWith("/" + path, StringComparison.Ordinal)) return go;
			}
			return null;
		}

		private static bool TryConvert(ParameterInfo[] parameters, string[] args, out object[] values)
		{
			values = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				Type t = parameters[i].ParameterType;
				try
				{
					if (t.IsEnum) values[i] = Enum.Parse(t, args[i], true);
					else if (t == typeof(string)) values[i] = args[i];
					else if (typeof(Component).IsAssignableFrom(t))
					{
						// A part (e.g. the Dropdown an onValueChanged passes on) is named by its object.
						GameObject part = args[i].Contains("/") ? FindByPath(args[i]) : PlayerLoop.Find(args[i]);
						values[i] = part != null ? part.GetComponent(t) : null;
						if (values[i] == null) return false;
					}
					else values[i] = Convert.ChangeType(args[i], t, CultureInfo.InvariantCulture);
				}
				catch (Exception)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>Every active Text with something written on it, in hierarchy order.</summary>
		public void Show(TextWriter output)
		{
			foreach (KeyValuePair<string, string> text in Texts())
			{
				output.WriteLine(text.Key + ": " + text.Value);
			}
		}

		/// <summary>Path and text of every active, non-empty Text, in hierarchy order.</summary>
		public List<KeyValuePair<string, string>> Texts()
		{
			List<KeyValuePair<string, string>> texts = new List<KeyValuePair<string, string>>();
			foreach (GameObject go in PlayerLoop.Objects)
			{
				if (go.transform.parent == null) CollectTexts(go, texts);
			}
			return texts;
		}

		private static void CollectTexts(GameObject go, List<KeyValuePair<string, string>> texts)
		{
			if (!go.activeInHierarchy) return;
			foreach (Text text in go.GetComponents<Text>())
			{
				if (text.enabled && !string.IsNullOrEmpty(text.text))
				{
					texts.Add(new KeyValuePair<string, string>(PlayerLoop.PathOf(go), text.text.Replace("\n", " / ")));
				}
			}
			foreach (Transform child in go.transform)
			{
				CollectTexts(child.gameObject, texts);
			}
		}
	}
}
