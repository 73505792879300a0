// The host's part of the engine stand-in (not Unity's API): what a host program does around the scripts.
// It builds scenes (sceneBuilder), steps the loop, sets the input for the next step, registers resources,
// and clears the scene, time, input and PlayerPrefs between runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		// The build's scene list, for Application.LoadLevel(int) and loadedLevel.
		public static string[] levels = new string[0];
		// Called with a scene's name to build its objects in code, as Unity loads a scene file.
		public static Action<string> sceneBuilder;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool quitRequested;
		public static List<string> openedUrls = new List<string>();

		public static void LoadLevel(string name)
		{
			Scene.Load(name);
		}

		public static void Step(float seconds = 1f / 30)
		{
			Scene.Step(seconds);
		}

		// Steps the loop for the given real time.
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += Time.stepSize)
				Step(Time.stepSize);
		}

		public static void SetMouse(Vector3 position, bool held)
		{
			Input.nextMouse = position;
			Input.nextMouseHeld = held;
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
				Input.nextKeys.Add(key);
			else
				Input.nextKeys.Remove(key);
		}

		public static void SetTouches(params Touch[] touches)
		{
			Input.nextTouches.Clear();
			Input.nextTouches.AddRange(touches);
		}

		// The scene's object of that name, active or not (GameObject.Find sees only active ones).
		public static GameObject Find(string name)
		{
			return Scene.objects.Find(go => go.name == name);
		}

		public static void Register(string path, Object asset)
		{
			Resources.registered[path] = asset;
		}

		// Builds a prefab outside the scene (no Awake, no Update, kept across loads) and registers it at path.
		public static GameObject Asset(string path, Func<GameObject> build)
		{
			Scene.buildingAsset = true;
			try
			{
				GameObject asset = build();
				Register(path, asset);
				return asset;
			}
			finally
			{
				Scene.buildingAsset = false;
			}
		}

		public static void Reset()
		{
			Scene.Clear();
			Application.pendingLevel = null;
			Application.levelName = "";
			Time.now = 0;
			Time.delta = 0;
			Time.scale = 1;
			Time.frames = 0;
			Input.Reset();
			PlayerPrefs.Reset();
			Resources.Reset();
			Debug.Reset();
			Random.InitState(0);
			quitRequested = false;
			openedUrls.Clear();
			platform = RuntimePlatform.LinuxPlayer;
		}
	}
}
