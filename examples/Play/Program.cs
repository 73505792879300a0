using System;
using System.Globalization;
using UnityEngine;

// Starts the game at "MainMenu" and plays the steps given on the command line, printing the level and the texts shown after each:
//   click:NAME   press and release the mouse over the object NAME
//   key:KEY      press and release a key (Escape, Space, ...)
//   wait:SECONDS run the game for that long
//   aim:NAME     turn the sniper's view to the object NAME (or ROOT/CHILD, e.g. aim:Enemy1/EnemyHead)
//   fire         shoot (Space)
//   drag:DX,DY   drag the view by DX, DY pixels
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
					string[] d = value.Split(',');
					Player.Drag(float.Parse(d[0], CultureInfo.InvariantCulture), float.Parse(d[1], CultureInfo.InvariantCulture));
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
}
