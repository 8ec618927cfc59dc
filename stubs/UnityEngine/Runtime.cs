// Stands in for the Unity engine's Time, Input (with setters for the host), Debug and Screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Game time, advanced by PlayerLoop.Step.</summary>
	public static class Time
	{
		internal static double timeExact;
		private static double realTime;
		private static double levelLoadTime;
		private static float delta;
		private static int frames;

		public static float deltaTime { get { return delta; } }
		public static float time { get { return (float)timeExact; } }
		public static float timeSinceLevelLoad { get { return (float)(timeExact - levelLoadTime); } }
		/// <summary>Unscaled time of the simulated frames (not wall-clock time).</summary>
		public static float realtimeSinceStartup { get { return (float)realTime; } }
		public static int frameCount { get { return frames; } }

		internal static void Advance(float dt)
		{
			frames++;
			delta = dt;
			timeExact += delta;
			realTime += dt;
		}

		internal static void LevelLoaded() { levelLoadTime = timeExact; }

		internal static void Reset()
		{
			timeExact = 0;
			realTime = 0;
			levelLoadTime = 0;
			delta = 0f;
			frames = 0;
		}
	}

	public enum KeyCode
	{
		Escape = 27,
		Space = 32
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3
	}

	/// <summary>One finger on the screen.</summary>
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Keys and touches as the host sets them; key presses and touches last one frame.</summary>
	public static class Input
	{
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		private static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		/// <summary>Host: the key goes down in the next frame.</summary>
		public static void SetKeyDown(KeyCode key)
		{
			down.Add(key);
		}

		/// <summary>Host: the key comes up in the next frame.</summary>
		public static void SetKeyUp(KeyCode key)
		{
			up.Add(key);
		}

		/// <summary>Host: the touches seen during the next frame.</summary>
		public static void SetTouches(params Touch[] current)
		{
			touches = current ?? new Touch[0];
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			touches = new Touch[0];
		}

		internal static void Reset()
		{
			EndFrame();
		}
	}

	/// <summary>Logging to standard error: errors and exceptions always, the rest only when <see cref="verbose"/>.</summary>
	public static class Debug
	{
		/// <summary>When true, Log and LogWarning are written too.</summary>
		public static bool verbose;

		/// <summary>How many errors and exceptions were logged (tests can check nothing failed).</summary>
		public static int errorCount;

		public static void Log(object message)
		{
			if (verbose) Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			if (verbose) Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			errorCount++;
			Console.Error.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			errorCount++;
			Console.Error.WriteLine("Exception: " + exception);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	/// <summary>A fixed 1080x1920 portrait screen.</summary>
	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}
}
