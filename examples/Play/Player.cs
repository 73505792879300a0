using System.Collections.Generic;
using System.Text;
using UnityEngine;

// What a player does, as input the host feeds to the next steps: clicks, keys, waits.
public static class Player
{
	// Presses and releases the mouse over an object as the camera that sees it shows it (the HUD camera for HUD objects).
	public static bool Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			return false;
		GameObject hud = GameObject.FindGameObjectWithTag("HUDCamera");
		Camera cam = hud != null && go.transform.position.y > Scenes.HudOrigin.y / 2 ? hud.GetComponent<Camera>() : Camera.main;
		Vector3 p = cam.WorldToScreenPoint(go.transform.position);
		if (p.z <= 0 || p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height)
			return false;
		Press(new Vector3(p.x, p.y, 0));
		return true;
	}

	public static void Press(Vector3 screenPoint)
	{
		Host.SetMouse(screenPoint, true);
		Host.Step();
		Host.SetMouse(screenPoint, false);
		Host.Step();
	}

	public static void Key(KeyCode key)
	{
		Host.SetKey(key, true);
		Host.Step();
		Host.SetKey(key, false);
		Host.Step();
	}

	public static void Wait(float seconds)
	{
		Host.Run(seconds);
	}

	// The level and the texts shown.
	public static string Shown()
	{
		List<string> texts = new List<string>();
		foreach (TextMesh t in Object.FindObjectsOfType<TextMesh>())
			if (!string.IsNullOrEmpty(t.text))
				texts.Add(t.name + "=" + t.text);
		StringBuilder s = new StringBuilder("[" + Application.loadedLevelName + "] ");
		s.Append(string.Join(" | ", texts));
		return s.ToString();
	}
}
