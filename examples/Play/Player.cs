using System.Collections.Generic;
using System.Text;
using UnityEngine;

// What a player does, as input the host feeds to the next steps: clicks, keys, waits.
public static class Player
{
	// Presses and releases the mouse over an object as the camera that sees it shows it (the HUD camera for HUD objects).
	public static bool Click(string name)
	{
		GameObject go = Named(name);
		Vector3 p;
		if (go == null || !OnScreen(go, out p))
			return false;
		Press(new Vector3(p.x, p.y, 0));
		return true;
	}

	// Where the camera that sees it (the HUD camera for HUD objects) shows the object.
	static bool OnScreen(GameObject go, out Vector3 p)
	{
		GameObject hud = GameObject.FindGameObjectWithTag("HUDCamera");
		Camera cam = hud != null && go.transform.position.y > Scenes.HudOrigin.y / 2 ? hud.GetComponent<Camera>() : Camera.main;
		p = cam != null ? cam.WorldToScreenPoint(go.transform.position) : Vector3.zero;
		return p.z > 0 && p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height;
	}

	// An object by name, or by "Root/child" path.
	public static GameObject Named(string path)
	{
		string[] parts = path.Split(new[] { '/' }, 2);
		GameObject go = GameObject.Find(parts[0]);
		Transform child = go != null && parts.Length > 1 ? go.transform.Find(parts[1]) : null;
		return parts.Length > 1 ? (child != null ? child.gameObject : null) : go;
	}

	// Turns the sniper's rig so that the screen centre looks at the object.
	public static bool Aim(string name)
	{
		GameObject go = Named(name);
		if (go == null || Camera.main == null)
			return false;
		Transform rig = Camera.main.transform.root;
		rig.rotation = Quaternion.LookRotation(go.transform.position - Camera.main.transform.position);
		Host.Step();
		return true;
	}

	// Space, then the weapon's fire interval.
	public static void Fire()
	{
		Key(KeyCode.Space);
		Wait(1);
	}

	// Presses the mouse at the screen centre, moves it by (dx, dy) pixels and releases it.
	public static void Drag(float dx, float dy)
	{
		Vector3 from = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Host.SetMouse(from, true);
		Host.Step();
		Host.SetMouse(from + new Vector3(dx, dy, 0), true);
		Host.Step();
		Host.SetMouse(from + new Vector3(dx, dy, 0), false);
		Host.Step();
	}

	// Moves the object by (dx, 0, dz) over a second, in place of the joystick and race controls that are not in the sources.
	public static bool Move(string name, float dx, float dz)
	{
		GameObject go = Named(name);
		if (go == null)
			return false;
		for (int i = 0; i < 30 && go; i++)
		{
			go.transform.position += new Vector3(dx, 0, dz) / 30;
			Host.Step();
		}
		return true;
	}

	// Sends a "Bullet" body from the police car to the object over a few steps, in place of the chase's gun that is not in the sources.
	public static bool Shoot(string name)
	{
		GameObject car = GameObject.Find("PoliceCar"), target = Named(name);
		if (car == null || target == null)
			return false;
		Vector3 from = car.transform.position;
		GameObject bullet = Scenes.Obj("Bullet", null, from);
		bullet.tag = "Bullet";
		bullet.AddComponent<SphereCollider>().radius = 0.1f;
		bullet.AddComponent<Rigidbody>().isKinematic = true;
		for (int i = 1; i <= 10 && bullet && target; i++)
		{
			bullet.transform.position = from + (target.transform.position - from) * i / 10;
			Host.Step();
		}
		Object.Destroy(bullet);
		return true;
	}

	// Where the object is, and whether it is active.
	public static string Where(string name)
	{
		GameObject go = Host.Find(name);
		if (go == null)
			return name + " is not in the scene";
		Vector3 p = go.transform.position;
		return name + " at " + p + (go.activeInHierarchy ? "" : ", inactive");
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

	// Drawn: enabled and not faded out.
	static bool Visible(Renderer r)
	{
		return r == null || (r.enabled && r.material.color.a > 0);
	}

	// The level, the texts, sprites and buttons on screen (a sprite by name, with the picture it shows when another),
	// the sniper's health bar and field of view.
	public static string Shown()
	{
		List<string> texts = new List<string>();
		Vector3 p;
		foreach (TextMesh t in Object.FindObjectsOfType<TextMesh>())
			if (!string.IsNullOrEmpty(t.text) && Visible(t.renderer) && OnScreen(t.gameObject, out p))
				texts.Add(t.name + "=" + t.text.Replace("\n", " "));
		foreach (UnityEngine.UI.Text t in Object.FindObjectsOfType<UnityEngine.UI.Text>())
			if (OnScreen(t.gameObject, out p))
				texts.Add(t.name + "=" + t.text);
		foreach (SpriteRenderer r in Object.FindObjectsOfType<SpriteRenderer>())
			if (r.name != "bar" && Visible(r) && OnScreen(r.gameObject, out p))
				texts.Add(r.sprite == null || r.sprite.name == "2D/" + r.name ? r.name : r.name + "(" + r.sprite.name + ")");
		GameObject bar = GameObject.Find("bar");
		if (bar != null)
			texts.Add("health=" + bar.transform.localScale.x.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
		if (Object.FindObjectOfType<FPS>() != null && Camera.main != null)
			texts.Add("fov=" + Camera.main.fieldOfView.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture));
		StringBuilder s = new StringBuilder("[" + Application.loadedLevelName + "] ");
		s.Append(string.Join(" | ", texts));
		return s.ToString();
	}
}
