using System;
using System.Collections.Generic;
using UnityEngine;

// The host's scenes: Unity loads them from scene files; here each is built in code with the objects its scripts look up.
// HUD objects sit in front of the "HUDCamera" (at y = 1000, looking along +z), the 3D world near the origin.
public static partial class Scenes
{
	public static readonly Vector3 HudOrigin = new Vector3(0, 1000, 0);
	public static string missing;

	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

	public static void Start(string level)
	{
		Host.Reset();
		List<string> levels = new List<string> { "MainMenu", "MissionSelection", "LevelSelection", "GunSelection", "Game Over" };
		for (int i = 1; i <= 15; i++)
			levels.Add("Level" + i);
		levels.AddRange(new[] { "PoliceLevel", "ChaseLevel", "Traffic", "Movement" });
		Host.levels = levels.ToArray();
		Host.sceneBuilder = Build;
		missing = null;
		Host.LoadLevel(level);
	}

	static void Build(string level)
	{
		if (builders.Count == 0)
			AddBuilders();
		Action build;
		if (builders.TryGetValue(level, out build))
			build();
		else
			missing = level;
	}

	static partial void AddMenuBuilders();
	static partial void AddLevelBuilders();
	static partial void AddPoliceBuilders();

	static void AddBuilders()
	{
		AddMenuBuilders();
		AddLevelBuilders();
		AddPoliceBuilders();
	}

	public static GameObject Obj(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		go.transform.localPosition = localPosition;
		return go;
	}

	public static Camera Cam(string name, string tag, Vector3 position)
	{
		GameObject go = Obj(name, null, position);
		go.tag = tag;
		go.AddComponent<AudioSource>();
		return go.AddComponent<Camera>();
	}

	// The HUD camera; in menus a "MainCamera" stands at the same place, for the screens' own raycasts.
	public static Transform Hud(bool withMainCamera)
	{
		Cam("HUDCamera", "HUDCamera", HudOrigin);
		if (withMainCamera)
			Cam("Main Camera", "MainCamera", HudOrigin);
		return Obj("HUD", null, HudOrigin + new Vector3(0, 0, 10)).transform;
	}

	// What the sniper and the police levels share: the pause button, the clock, the objective dialog (tag "GameObjectiveDialog":
	// background, begin_button, objective text, text_reward) and the pause dialog with its resume, restart and quit buttons.
	static DialogButton[] PlayHud(Transform hud, out GameObject objective, out GameObject pause)
	{
		Button("PauseButton", hud, new Vector3(7.5f, 5, 0));
		Text("Text_Time", hud, new Vector3(0, 4.5f, 0), "");
		objective = Obj("GameObjectiveDialog", hud, new Vector3(0, 0, -1));
		objective.tag = "GameObjectiveDialog";
		Sprite("objective_bg", objective.transform, Vector3.zero);
		Button("begin_button", objective.transform, new Vector3(0, -3, 0));
		Text("objective_text", objective.transform, new Vector3(0, 1, 0), "");
		Text("text_reward", objective.transform, new Vector3(0, -1, 0), "");
		pause = Obj("PauseDialog", hud, new Vector3(0, 0, -1));
		string[] names = { "pause_resume_button", "pause_restart_button", "pause_quit_button" };
		DialogButton[] buttons = new DialogButton[names.Length];
		for (int i = 0; i < names.Length; i++)
			buttons[i] = Button(names[i], pause.transform, new Vector3(0, 1.5f - 1.5f * i, 0));
		return buttons;
	}

	public static GameObject Sprite(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Obj(name, parent, localPosition);
		go.AddComponent<SpriteRenderer>().sprite = Resources.Load<UnityEngine.Sprite>("2D/" + name);
		return go;
	}

	// A clickable sprite: a collider on the object itself, as DialogButton's and the screens' raycasts want.
	public static GameObject Clickable(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Sprite(name, parent, localPosition);
		go.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.1f);
		return go;
	}

	public static DialogButton Button(string name, Transform parent, Vector3 localPosition)
	{
		return Clickable(name, parent, localPosition).AddComponent<DialogButton>();
	}

	public static TextMesh Text(string name, Transform parent, Vector3 localPosition, string text)
	{
		GameObject go = Obj(name, parent, localPosition);
		go.AddComponent<MeshRenderer>();
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	public static AudioSource Audio(GameObject go)
	{
		return go.AddComponent<AudioSource>();
	}
}
