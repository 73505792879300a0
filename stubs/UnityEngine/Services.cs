// Stand-in of the Unity engine (not Unity's code): static services (Input, PlayerPrefs, Resources, Screen, GUI, Debug) and their enums. Draws and sounds nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Touch(Vector2 position, TouchPhase phase)
		{
			this.position = position;
			this.phase = phase;
		}

		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		// Set by the host for the next step; committed by BeginStep.
		internal static Vector3 nextMouse;
		internal static bool nextMouseHeld;
		internal static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static List<Touch> nextTouches = new List<Touch>();

		static bool held, wasHeld;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return touches.Count; } }

		/// <summary>
		/// Only button 0 is tracked, so right and middle buttons always read as not pressed. Unity
		/// reports those buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && prevKeys.Contains(key); }

		// Called by the engine at the start of each step: previous = current, current = next. Touches are consumed.
		internal static void BeginStep()
		{
			wasHeld = held;
			held = nextMouseHeld;
			mousePosition = nextMouse;
			prevKeys.Clear();
			prevKeys.UnionWith(keys);
			keys.Clear();
			keys.UnionWith(nextKeys);
			touches.Clear();
			touches.AddRange(nextTouches);
			nextTouches.Clear();
		}

		internal static void Reset()
		{
			nextMouse = default(Vector3);
			nextMouseHeld = held = wasHeld = false;
			mousePosition = default(Vector3);
			nextKeys.Clear();
			keys.Clear();
			prevKeys.Clear();
			nextTouches.Clear();
			touches.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T def)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : def;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return Get(key, ""); }
		/// <summary>
		/// Values live only in memory for the run, and Save does nothing. Unity writes them to
		/// persistent storage.
		/// </summary>
		public static void Save() { }

		internal static void Reset() { values.Clear(); }
	}

	public static class Resources
	{
		// Assets the host registered, by path.
		internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object found;
			if (path != null && registered.TryGetValue(path, out found) && found != null
				&& (systemTypeInstance == null || systemTypeInstance.IsInstanceOfType(found)))
				return found;
			if (systemTypeInstance == null || path == null)
				return null;
			string key = systemTypeInstance.FullName + ":" + path;
			if (placeholders.TryGetValue(key, out found))
				return found;
			// Unregistered paths of the listed asset types still yield a cached placeholder asset
			// here. Unity's Resources.Load returns null when no asset exists at the path.
			found = Placeholder(path, systemTypeInstance);
			if (found != null)
				placeholders[key] = found;
			return found;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		static Object Placeholder(string path, Type type)
		{
			if (type == typeof(AudioClip))
				return new AudioClip { name = path };
			if (type == typeof(Texture2D) || type == typeof(Texture))
				return new Texture2D(64, 64) { name = path };
			if (type == typeof(Sprite))
				return Sprite.Create(path);
			if (type == typeof(GUISkin))
				return new GUISkin { name = path };
			return null;
		}

		internal static void Reset()
		{
			registered.Clear();
			placeholders.Clear();
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public enum RuntimePlatform { OSXEditor, WindowsEditor, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
		public static ScreenOrientation orientation { get; set; }
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class Debug
	{
		// Everything logged (oldest dropped past 1000 entries); nothing is written to the console.
		public static List<string> logged = new List<string>();

		public static void Log(object message)
		{
			logged.Add(message?.ToString());
			if (logged.Count > 1000)
				logged.RemoveRange(0, logged.Count - 1000);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		internal static void Reset() { logged.Clear(); }
	}
}
