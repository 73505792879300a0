/*
 * Builds the police and chase scenes and two scenes that exercise the movement scripts.
 * PoliceLevel serves both "PoliceLevel" and "ChaseLevel". Its flag keeps either the policeman with
 * his SWAT squad or the chase pieces. Path builds the waypoint containers that hoMove and
 * CollisionDetectionByEnemyCar use. WheelDrive stands in for wheel physics and turns the Traffic
 * car's wheel torque into velocity.
 */
using UnityEngine;

// "PoliceLevel", "ChaseLevel" (GUIcontrol's HUD; FPS only on the switched-off sniper rig), "Traffic", "Movement" (the movement scripts).
public static partial class Scenes
{
	static partial void AddPoliceBuilders()
	{
		builders["PoliceLevel"] = () => PoliceLevel(true);
		builders["ChaseLevel"] = () => PoliceLevel(false);
		builders["Traffic"] = Traffic;
		builders["Movement"] = Movement;
	}

	// GUIcontrol's HUD and the policeman: on foot with the SWAT squad (police), or gone and the car chase with race controls.
	static void PoliceLevel(bool police)
	{
		Audio(Obj("MusicObject", null, Vector3.zero));
		Obj("Timer", null, Vector3.zero);
		Transform hud = Hud(false);
		GameObject objective, pause;
		// Only the objective and pause dialogs are used; the returned buttons are dropped.
		PlayHud(hud, out objective, out pause);
		for (int i = 0; i < 2; i++)
			Obj("LightPole" + i, null, new Vector3(8 * i - 4, 0, 10)).tag = "LightPole";

		GUIcontrol gui = Obj("GUIcontrol", null, Vector3.zero).AddComponent<GUIcontrol>();
		gui.gamePauseDialog = pause;
		gui.gameObjectiveDialog = objective;
		gui.PoliceMan = Obj("PoliceMan", null, new Vector3(0, 0, -20));
		gui.PoliceMan.AddComponent<BoxCollider>();
		gui.PoliceMan.AddComponent<Rigidbody>().isKinematic = true;
		gui.PoliceManControler = Obj("PoliceManControls", hud, Vector3.zero);
		Obj("PoliceJoystick", gui.PoliceManControler.transform, Vector3.zero);
		// Both objective dialogs start 20 units to the left of the HUD centre.
		gui.policeManObjectiveDialog = Obj("PoliceManObjective", hud, new Vector3(-20, 2, 0));
		Text("police_objective_text", gui.policeManObjectiveDialog.transform, Vector3.zero, "");
		gui.policeJeepObjectiveDialog = Obj("PoliceJeepObjective", hud, new Vector3(-20, 2, 0));
		gui.healthDemageEffect = Sprite("HealthDamageEffect", hud, new Vector3(0, 0, 2));
		gui.scopeChild = Sprite("ScopeChild", hud, new Vector3(0, 0, 1));
		gui.LoadingBackground = Obj("LoadingScreen", hud, Vector3.zero);
		gui.HeahShotText = Text("HeadshotText", hud, new Vector3(0, 2, 0), "HEADSHOT").gameObject;
		// In the chase the policeman and his controls are deactivated but still assigned to
		// GUIcontrol.
		gui.PoliceMan.SetActive(police);
		gui.PoliceManControler.SetActive(police);
		if (police)
			SwatSquad(gui.PoliceMan.transform);
		else
			CarChase(gui.raceControls = Obj("RaceControls", hud, Vector3.zero), hud);
	}

	// The FollowMe trigger (with its call) and two SWAT men whose leader is the policeman.
	static void SwatSquad(Transform leader)
	{
		// The trigger stands at z -10, between the policeman at z -20 and the SWAT men at z -5.
		GameObject call = Obj("FollowMe", null, new Vector3(0, 0, -10));
		call.AddComponent<BoxCollider>().isTrigger = true;
		Audio(call);
		FollowMe follow = call.AddComponent<FollowMe>();
		follow.followToYourLeader = Resources.Load<AudioClip>("Sound/FollowMe");
		follow.AllSwatMan = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			// The "PoliceMan" tag makes Person add Swat, which is what the next line fetches to
			// set the leader.
			follow.AllSwatMan[i] = Person("Swat" + (i + 1), "PoliceMan", new Vector3(4 * i - 2, 0, -5)).transform;
			follow.AllSwatMan[i].GetComponent<Swat>().leader = leader;
		}
	}

	// Police car, starting point, gangster, enemy car and its 3 paths, hidden fire button / map camera / hit text, sniper's rig (off).
	static void CarChase(GameObject raceControls, Transform hud)
	{
		raceControls.SetActive(false);
		GameObject car = Obj("PoliceCar", null, Vector3.zero), start = Obj("StartingPoint", null, new Vector3(0, 0, 20));
		car.AddComponent<Rigidbody>();
		car.AddComponent<BoxCollider>();
		start.tag = "StartingPoint";
		start.AddComponent<BoxCollider>().isTrigger = true;
		CollisionDetectionByPoliceCar police = car.AddComponent<CollisionDetectionByPoliceCar>();
		police.EnemyGangster = Obj("Gangster", null, new Vector3(5, 0, 20));
		police.EnemyGangster.tag = "gangster";
		// The gangster starts at z 20 and his path leads on to (10, 0, 30), where the enemy car
		// stands.
		police.EnemyGangster.AddComponent<hoMove>().pathContainer = Path("GangsterPath", new Vector3(5, 0, 25), new Vector3(10, 0, 30));
		police.fireButton = Sprite("FireButton", hud, new Vector3(6, -3, 0));
		police.mapCamera = Obj("MapCamera", null, new Vector3(0, 50, 0));
		police.mapCamera.AddComponent<Camera>();
		police.hitText = Obj("HitText", hud, new Vector3(-6, 4, 0));
		// All four start inactive; they stay in the scene only so that the script holds references
		// to them.
		foreach (GameObject hidden in new[] { police.EnemyGangster, police.fireButton, police.mapCamera, police.hitText })
			hidden.SetActive(false);

		GameObject enemy = Obj("EnemyCar", null, new Vector3(10, 0, 30));
		enemy.AddComponent<BoxCollider>();
		Audio(enemy);
		// The mover is present but disabled until something enables it.
		enemy.AddComponent<hoMove>().enabled = false;
		CollisionDetectionByEnemyCar target = enemy.AddComponent<CollisionDetectionByEnemyCar>();
		// The hit text's UI Text is what Player.Shown reports, once it is active and on screen.
		target.lifetext = police.hitText.AddComponent<UnityEngine.UI.Text>();
		GameObject rig = Obj("PlayerRig", null, Vector3.zero);
		// CollisionDetectionByEnemyCar gets an FPS on a rig that is deactivated at once, so the
		// component exists without running.
		target.fps = rig.AddComponent<FPS>();
		rig.SetActive(false);
		for (int i = 0; i < 3; i++)
			target.paths[i] = Path("EnemyPath" + (i + 1), new Vector3(10, 0, 40), new Vector3(20 * i - 20, 0, 80)).gameObject;
	}

	static PathManager Path(string name, params Vector3[] points)
	{
		// The container stands at the origin, so each waypoint's given point serves as its world
		// position.
		PathManager path = Obj(name, null, Vector3.zero).AddComponent<PathManager>();
		path.waypoints = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++)
			path.waypoints[i] = Obj("Waypoint" + i, path.transform, points[i]).transform;
		return path;
	}

	// A traffic car on four wheels, looping over four waypoints around a square, and a truck parked ahead of it.
	static void Traffic()
	{
		GameObject car = Obj("TrafficCar", null, Vector3.zero);
		car.AddComponent<Rigidbody>().mass = 1000;
		car.AddComponent<WheelDrive>();
		TrafficCarController traffic = car.AddComponent<TrafficCarController>();
		traffic.wheels = new Transform[4];
		traffic.tyre = new Transform[4];
		traffic.target = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// x = i % 2 - 0.5 and z = i / 2 - 0.5 (integer division) give the corners (-0.5,
			// -0.5), (0.5, -0.5), (-0.5, 0.5), (0.5, 0.5).
			traffic.wheels[i] = Obj("Wheel" + i, car.transform, new Vector3(i % 2 - 0.5f, 0, i / 2 - 0.5f)).transform;
			traffic.wheels[i].gameObject.AddComponent<WheelCollider>();
			traffic.tyre[i] = Obj("Tyre", traffic.wheels[i], Vector3.zero).transform;
			// i = 0..3 gives (0, 20), (20, 20), (20, 0), (0, 0) in x and z, the square's corners
			// in order, ending back at the car's start.
			traffic.target[i] = Obj("Waypoint" + i, null, new Vector3(i == 1 || i == 2 ? 20 : 0, 0, i < 2 ? 20 : 0)).transform;
		}
		traffic.enginePower = 100;
		traffic.AreaforChangePAth = 3;
		traffic.Rayheight = 0.5f;
		traffic.RightSensorlength = traffic.LeftSensorlength = 1;
		traffic.distancrFromBody = 2;
		traffic.RightAngle = traffic.LeftAngle = 30;
		// The truck stands at z 10, between the car at the origin and Waypoint0 at z 20.
		Obj("Truck", null, new Vector3(0, 0.5f, 10)).AddComponent<BoxCollider>();
	}

	// A car with its followers, a CustomPath mover, a CollisionScript block before a wall, two deer, a Button and a DialogButton.
	static void Movement()
	{
		GameObject car = Obj("Car", null, Vector3.zero);
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		// Turned 90 degrees about y, the car faces +x, so this starting velocity is along its
		// forward.
		car.AddComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
		Cam("FollowCamera", "Untagged", new Vector3(0, 10, -10)).gameObject.AddComponent<SmoothFollow>().target = car.transform;
		FollowTransform marker = Obj("Marker", null, new Vector3(0, 0, -5)).AddComponent<FollowTransform>();
		marker.targetTransform = car.transform;
		marker.faceForward = true;
		CustomPath mover = Obj("Mover", null, new Vector3(0, 0, 50)).AddComponent<CustomPath>();
		mover.pathObject = Obj("Path", null, Vector3.zero);
		for (int i = 0; i < 3; i++)
			Obj("Point" + i, mover.pathObject.transform, new Vector3(20 * (i / 2), 0, 50 + 20 * ((i + 1) / 2)));
		GameObject block = Obj("Block", null, new Vector3(-20, 0, 0));
		block.AddComponent<BoxCollider>();
		block.AddComponent<Rigidbody>();
		block.AddComponent<CollisionScript>();
		// The wall stands 10 units beyond the block in z.
		Obj("Wall", null, new Vector3(-20, 0, 10)).AddComponent<BoxCollider>();
		DeerMovementScript herd = Obj("Herd", null, new Vector3(0, 0, 90)).AddComponent<DeerMovementScript>();
		herd.deers = new Transform[2];
		herd.movePos = new[] { new Vector3(-5, 0, 110), new Vector3(5, 0, 104) };
		for (int i = 0; i < 2; i++)
		{
			GameObject deer = Obj("Deer" + (i + 1), null, new Vector3(10 * i - 5, 0, 100));
			deer.AddComponent<Rigidbody>();
			deer.AddComponent<DeerAnimator>();
			Obj("Model", deer.transform, Vector3.zero).AddComponent<Animation>();
			herd.deers[i] = deer.transform;
		}
		Transform hud = Hud(true);
		// global:: is needed because Scenes has its own Button method, which the next line calls.
		Sprite("RaceButton", hud, new Vector3(-3, -2, 0)).AddComponent<global::Button>();
		Button("OkButton", hud, new Vector3(3, -2, 0));
	}
}

// The engine's part that Unity's wheel colliders play: the car rolls forward while its wheels drive and stands while they brake.
public class WheelDrive : MonoBehaviour
{
	public float speed = 5;

	void FixedUpdate()
	{
		// This replaces the whole velocity on every physics step. Only the first WheelCollider
		// found in the hierarchy decides it, so any positive motorTorque gives speed along
		// forward, and zero or negative torque stops the car.
		rigidbody.velocity = transform.forward * (GetComponentInChildren<WheelCollider>().motorTorque > 0 ? speed : 0);
	}
}
