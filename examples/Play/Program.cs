using System;
using System.Globalization;
using UnityEngine;

// Starts the game at "MainMenu" and plays the steps given on the command line, printing the level and what is on screen after each:
//   click:NAME   press and release the mouse over the object NAME
//   key:KEY      press and release a key (Escape, Space, ...)
//   wait:SECONDS run the game for that long
//   aim:NAME     turn the sniper's view to the object NAME (or ROOT/CHILD, e.g. aim:Enemy1/EnemyHead)
//   fire         shoot (Space)
//   drag:DX,DY   drag the view by DX, DY pixels
//   press:X,Y    press and release the mouse at a screen point (e.g. the zoom button at the bottom left, press:30,40)
//   load:NAME    open a scene by name, as Application.LoadLevel does (e.g. load:ChaseLevel after level 2's switch)
//   move:NAME,DX,DZ  move an object by DX, DZ over a second, in place of the joystick and race controls not in the sources
//   where:NAME   print where an object is and whether it is active
//   shoot:NAME   send a bullet from the police car to the object, in place of the chase's gun not in the sources
public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Start("MainMenu");
		Host.Run(0.5f);
		Console.WriteLine(Player.Shown());
		foreach (string arg in args)
		{
			string[] step = arg.Split(new[] { ':' }, 2);
			string value = step.Length > 1 ? step[1] : "";
			bool done = true;
			switch (step[0])
			{
				case "click":
					done = Player.Click(value);
					break;
				case "key":
					Player.Key((KeyCode)Enum.Parse(typeof(KeyCode), value, true));
					break;
				case "aim":
					done = Player.Aim(value);
					break;
				case "fire":
					Player.Fire();
					break;
				case "drag":
					Player.Drag(Number(value, 0), Number(value, 1));
					break;
				case "press":
					Player.Press(new Vector3(Number(value, 0), Number(value, 1), 0));
					break;
				case "load":
					Application.LoadLevel(value);
					break;
				case "move":
					done = Player.Move(value.Split(',')[0], Number(value, 1), Number(value, 2));
					break;
				case "shoot":
					done = Player.Shoot(value);
					break;
				case "where":
					Console.WriteLine(Player.Where(value));
					break;
				case "wait":
					Player.Wait(float.Parse(value, CultureInfo.InvariantCulture));
					break;
				default:
					Console.WriteLine("unknown step " + arg);
					return 2;
			}
			Host.Run(0.5f);
			Console.WriteLine(arg + (done ? "" : " (not on screen)") + " -> " + Player.Shown());
			if (Scenes.missing != null)
			{
				Console.WriteLine("no scene is built for \"" + Scenes.missing + "\"");
				return 1;
			}
			if (Host.quitRequested)
			{
				Console.WriteLine("quit");
				return 0;
			}
		}
		return 0;
	}

	// The index-th of the comma-separated numbers.
	static float Number(string value, int index)
	{
		return float.Parse(value.Split(',')[index], CultureInfo.InvariantCulture);
	}
}
