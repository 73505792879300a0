/*
 * Plays the police, chase and traffic scenes through clicks, moves, shots and simulated time. It
 * checks the HUD, the level-2 countdown, the enemy car's lives, the SWAT squad's following and the
 * traffic car's driving. StartLevel resets GameConstants and sets the level and zero cash before
 * Scenes.Start, so the scene's Start sees them. It then runs half a second so the HUD exists
 * before any click. The traffic tests load "Traffic" directly without StartLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The police HUD (GUIcontrol, TimerNew), the car chase, the SWAT squad, the traffic car.
[Collection("engine")]
public class PoliceTests
{
	static void StartLevel(string scene, int level)
	{
		GameConstants.Reset();
		GameConstants.levelNo = level;
		GameConstants.totalCash = 0;
		Scenes.Start(scene);
		Host.Run(0.5f);
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	// A bullet of the chase reaching the enemy car (the gun that fires them is not in the sources); the engine reports the hit.
	static void Hit()
	{
		Assert.True(Player.Shoot("EnemyCar"));
	}

	static string Lives()
	{
		return GameObject.Find("EnemyCar").GetComponent<CollisionDetectionByEnemyCar>().lifetext.text;
	}

	static GameObject Block(string tag, Vector3 position)
	{
		// The object is named after its tag and gets a BoxCollider, so the traffic car's side
		// sensors can meet it.
		GameObject go = Scenes.Obj(tag, null, position);
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		return go;
	}

	static WheelCollider Wheel()
	{
		// This wheel's motor and brake torques show whether the traffic car is driving or braking.
		return GameObject.Find("Wheel0").GetComponent<WheelCollider>();
	}

	[Fact]
	public void TheObjectiveSlidesInAndOutBeginStartsThePolicemanAndPauseResumeRestartQuitWork()
	{
		StartLevel("PoliceLevel", 1);
		Transform objective = GameObject.Find("PoliceManObjective").transform;
		Assert.Equal("Go Enter into  the bank  \n and kill all the Terrorists", objective.GetChild(0).GetComponent<TextMesh>().text);
		// The objective is in at x -0.4 by 1.6 s and out at -20 by 4.1 s. The level-1 reward reads
		// "100".
		Host.Run(1.1f);
		Assert.Equal(-0.4f, objective.localPosition.x, 3);
		Host.Run(2.5f);
		Assert.Equal(-20, objective.localPosition.x, 3);
		Assert.Equal("100", Text("text_reward"));
		Assert.All(GameObject.FindGameObjectsWithTag("LightPole"), pole => Assert.NotNull(pole.GetComponent<BoxCollider>()));
		Assert.False(Shown("PauseButton") || Shown("PoliceManControls") || Shown("Text_Time"));
		Assert.True(Player.Click("begin_button"));
		Assert.True(Shown("PoliceJoystick") && Shown("PauseButton") && !Shown("GameObjectiveDialog"));
		Assert.True(Player.Click("PauseButton"));
		// Pause stops time and hides the joystick. Resume restores time scale 1 and the controls
		// and removes the pause dialog.
		Assert.True(GameConstants.isGamePaused && Time.timeScale == 0 && !Shown("PoliceJoystick"));
		Assert.True(Player.Click("pause_resume_button"));
		Assert.True(!GameConstants.isGamePaused && Time.timeScale == 1 && Shown("PoliceJoystick") && !Shown("PauseDialog"));
		Player.Click("PauseButton");
		// Restart reloads the same scene, and one step later the objective dialog is back with
		// onPauseAds false.
		Assert.True(Player.Click("pause_restart_button"));
		Assert.Equal("PoliceLevel", Application.loadedLevelName);
		Host.Step();
		Assert.True(Shown("GameObjectiveDialog") && !GameConstants.onPauseAds);
		Player.Click("begin_button");
		Player.Click("PauseButton");
		Assert.True(Player.Click("pause_quit_button"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void WithoutThePolicemanBeginSwitchesOnTheRaceControlsAndPauseHidesThemTillResume()
	{
		StartLevel("ChaseLevel", 2);
		Player.Click("begin_button");
		// ChaseLevel has no policeman, so begin brings up RaceControls instead of
		// PoliceManControls.
		Assert.True(Shown("RaceControls") && !Shown("PoliceManControls"));
		Player.Click("PauseButton");
		Assert.False(Shown("RaceControls"));
		Player.Click("pause_resume_button");
		Assert.True(Shown("RaceControls"));
	}

	[Fact]
	public void LevelTwosCountdownRunsFromTwoMinutesToTimeUp()
	{
		StartLevel("ChaseLevel", 2);
		// Sixty seconds after begin the timer reads 1:00, and at 120 s Game Over loads. That
		// screen shows LevelTimeUp after three more seconds.
		Assert.Equal("2:00", Text("Text_Time"));
		Player.Click("begin_button");
		Host.Run(60);
		Assert.Equal("1:00", Text("Text_Time"));
		Host.Run(60);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Host.Run(3);
		Assert.True(Shown("LevelTimeUp"));
	}

	[Fact]
	public void ThePoliceCarAtTheStartSetsTheGangsterRunningThenTheEnemyCarTakesAPathAndLosesALifePerHit()
	{
		StartLevel("ChaseLevel", 2);
		Player.Click("begin_button");
		GameObject car = GameObject.Find("PoliceCar"), start = GameObject.Find("StartingPoint");
		// Moving the police car 20 along z onto the starting point makes it kinematic, deactivates
		// StartingPoint and shows the gangster. Three seconds later the gangster is gone, and the
		// fire button, map camera and hit text appear.
		Assert.True(Player.Move("PoliceCar", 0, 20));
		Assert.True(car.rigidbody.isKinematic && !start.activeSelf && Shown("Gangster") && !Shown("FireButton"));
		Host.Run(3);
		Assert.False(Shown("Gangster"));
		Assert.True(Shown("FireButton") && Shown("MapCamera") && Shown("HitText"));
		hoMove enemy = GameObject.Find("EnemyCar").GetComponent<hoMove>();
		Vector3 from = enemy.transform.position;
		Host.Run(1);
		// The enemy car follows a path whose container name starts with "EnemyPath". Each hit
		// lowers its life text by one from 5 and plays its audio.
		Assert.True(enemy.enabled && enemy.pathContainer.name.StartsWith("EnemyPath") && enemy.transform.position != from);
		Assert.Equal("5", Lives());
		Hit();
		Assert.Equal("4", Lives());
		Assert.True(enemy.audio.isPlaying);
	}

	[Fact]
	public void TheEnemyCarSurvivesFourHitsAndTheFifthWinsTheMission()
	{
		StartLevel("ChaseLevel", 2);
		// The hits need no begin click. Four leave "1", and the fifth loads Game Over, which
		// brings totalcash from StartLevel's 0 to 150.
		for (int i = 0; i < 4; i++)
			Hit();
		Host.Run(1);
		Assert.Equal("1", Lives());
		Assert.Equal("ChaseLevel", Application.loadedLevelName);
		Hit();
		Assert.Equal("Game Over", Application.loadedLevelName);
		Host.Run(3);
		Assert.True(Shown("LevelCompleted"));
		Assert.Equal(150, PlayerPrefs.GetInt("totalcash"));
	}

	[Fact]
	public void TheLeaderEnteringFollowMePlaysTheCallAndEverySwatFollowsHim()
	{
		StartLevel("PoliceLevel", 1);
		Player.Click("begin_button");
		GameObject leader = GameObject.Find("PoliceMan"), call = GameObject.Find("FollowMe");
		Transform[] swat = call.GetComponent<FollowMe>().AllSwatMan;
		// The squad stays put until the leader moves 10 along z into FollowMe. That plays
		// followToYourLeader once, and the FollowMe object is gone by 2.1 s. Fifteen seconds after
		// the leader is placed at (0, 0, 20), each man's distance from him rounds to 2.0.
		Vector3 waiting = swat[0].position;
		Host.Run(1);
		Assert.Equal(waiting, swat[0].position);
		Player.Move("PoliceMan", 0, 10);
		Assert.Same(call.GetComponent<FollowMe>().followToYourLeader, call.audio.lastOneShot);
		Host.Run(2.1f);
		Assert.False(Shown("FollowMe"));
		leader.transform.position = new Vector3(0, 0, 20);
		Host.Run(15);
		foreach (Transform man in swat)
			Assert.Equal(2, Vector3.Distance(man.position, leader.transform.position), 1);
	}

	[Fact]
	public void TheTrafficCarDrivesToItsWaypointBrakesForWhatIsAheadAndTakesTheNext()
	{
		Scenes.Start("Traffic");
		TrafficCarController car = GameObject.Find("TrafficCar").GetComponent<TrafficCarController>();
		Host.Run(1.5f);
		Vector3 stopped = car.transform.position;
		Host.Run(1);
		Assert.True(stopped.z > 4 && car.waypoint == 0);
		Assert.Equal(stopped, car.transform.position);
		// After 1.5 s the car has stopped past z 4, still heading for waypoint 0, with motor
		// torque 0 and brake torque 500. Moving the truck 10 along x clears the way, and within
		// 3.5 s the car takes waypoint 1.
		Assert.True(Wheel().motorTorque == 0 && Wheel().brakeTorque == 500);
		Player.Move("Truck", 10, 0);
		Host.Run(3.5f);
		Assert.Equal(1, car.waypoint);
	}

	[Fact]
	public void TheTrafficCarLoopsBackToItsFirstWaypointAfterTheLast()
	{
		Scenes.Start("Traffic");
		TrafficCarController car = GameObject.Find("TrafficCar").GetComponent<TrafficCarController>();
		List<int> taken = new List<int> { 0 };
		Player.Move("Truck", 10, 0);
		// 600 single steps, each change of waypoint recorded. The expected order runs 0 to 3,
		// wraps to 0 and goes on to 1.
		for (int i = 0; i < 20 * 30; i++)
		{
			Host.Step();
			if (car.waypoint != taken[taken.Count - 1])
				taken.Add(car.waypoint);
		}
		Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, taken);
	}

	[Fact]
	public void TheSideSensorsBrakeForAnObstacleButNotForGrassOrStreet()
	{
		Scenes.Start("Traffic");
		Transform car = GameObject.Find("TrafficCar").transform;
		Host.Run(0.5f);
		foreach (string tag in new[] { "Grass", "Street", "Untagged" })
		{
			// The point lies 4 units out from car-local (1, 0.5, 2), along the forward direction
			// turned 30° about the car's up axis. Grass and Street leave motor torque at 60 while
			// an untagged block cuts it to 0. Each block is destroyed so only one is present at a
			// time.
			Vector3 sensor = car.TransformPoint(new Vector3(1, 0.5f, 2)) + Quaternion.AngleAxis(30, car.up) * car.forward * 4;
			GameObject thing = Block(tag, sensor);
			Host.Step();
			Assert.Equal(tag == "Untagged" ? 0 : 60, Wheel().motorTorque, 3);
			Object.Destroy(thing);
		}
	}
}
