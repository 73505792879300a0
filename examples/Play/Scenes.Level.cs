using UnityEngine;

// "Level1" ... "Level15": the sniper's rig (FPS), its HUD and dialogs, FPS.totalLevelEnemy enemies in front of it (a runner, then
// StandAndFire and Stand ones), a barrel and a civilian beside them, a civilian on the runner's path, a plane with a policeman by it;
// level 2 holds a second runner and the chase car.
public static partial class Scenes
{
	public static FPS fps;

	static partial void AddLevelBuilders()
	{
		for (int i = 1; i <= 15; i++)
		{
			int level = i;
			builders["Level" + level] = () => Level(level);
		}
	}

	static void Level(int level)
	{
		Host.Asset("Prefabs/Loading", () => new GameObject("Loading"));
		foreach (string effect in new[] { "impactBlood", "impactDirt", "impactMetal" })
			Host.Asset("3D/BulletImpacts/Resources/effects/" + effect, () => Effect(effect));
		GameObject detonator = Host.Asset("Prefabs/Detonator", () => new GameObject("Detonator"));
		detonator.AddComponent<DetonatorForce>();
		GameObject music = Obj("MusicObject", null, Vector3.zero);
		Audio(music);
		GameObject ground = Obj("Ground", null, new Vector3(0, -0.5f, 0));
		ground.tag = "Dirt";
		ground.AddComponent<BoxCollider>().size = new Vector3(400, 1, 400);

		Transform hud = Hud(false);
		GameObject objective, pauseDialog;
		DialogButton[] pauseButtons = PlayHud(hud, out objective, out pauseDialog);
		foreach (string text in new[] { "Text_Kill", "Text_Level", "Text_Score", "ObjectiveText" })
			Text(text, hud, new Vector3(0, 4.5f, 0), "");
		Sprite("bar", hud, new Vector3(-6, 5, 0));
		Text("HeadshotText", hud, new Vector3(0, 2, 0), "HEADSHOT");
		Sprite("HeadshotImage", Obj("HeadshotText2", hud, new Vector3(0, 2, 0)).transform, Vector3.zero).SetActive(false);
		Sprite("ScopeChild", hud, new Vector3(0, 0, 1));
		GameObject timer = Obj("Timer", null, Vector3.zero);
		timer.tag = "fireTimer";
		timer.AddComponent<Timer>();
		Obj("Muzzle", null, new Vector3(0, -50, 0));

		GamePauseDialog pause = pauseDialog.AddComponent<GamePauseDialog>();
		pause.pause_resume_button = pauseButtons[0];
		pause.pause_restart_button = pauseButtons[1];
		pause.pause_quit_button = pauseButtons[2];
		pause.objectiveText = Text("pause_text", pause.transform, new Vector3(0, 3, 0), "");
		GameOverDialog over = Obj("GameOverDialog", hud, new Vector3(0, 0, -1)).AddComponent<GameOverDialog>();
		over.nextButton = Button("next_button", over.transform, new Vector3(2, -2, 0));
		over.restartButton = Button("restart_button", over.transform, new Vector3(-2, -2, 0));
		over.objectiveText = Text("over_objective_text", over.transform, new Vector3(0, 1, 0), "");
		over.rewardText = Text("over_reward_text", over.transform, new Vector3(0, 0, 0), "");

		GameObject rig = Obj("PlayerRig", null, new Vector3(0, 2, 0));
		Camera cam = Cam("PlayerCamera", "MainCamera", Vector3.zero);
		cam.transform.SetParent(rig.transform, false);
		cam.gameObject.AddComponent<Animation>();
		GameObject weapon = Obj(GameConstants.SelectedWeaponName, cam.transform, new Vector3(0.3f, -0.3f, 0.5f));
		Obj("Gun", weapon.transform, Vector3.zero).AddComponent<MeshRenderer>();
		Obj("Hands", weapon.transform, Vector3.zero).AddComponent<MeshRenderer>();
		weapon.AddComponent<Animation>();
		Audio(weapon);
		fps = weapon.AddComponent<FPS>();
		weapon.AddComponent<AnimationEvents>();
		fps.playerCamera = cam.gameObject;
		fps.nosel = Obj("Nosel", weapon.transform, new Vector3(0, 0, 0.5f)).transform;
		fps.deadSprite = Sprite("DeadSprite", hud, new Vector3(0, 0, 2));
		fps.healthDemageEffect = Sprite("HealthDamageEffect", hud, new Vector3(0, 0, 2));
		fps.leftRightMovementButtonCanvas = Obj("LeftRightControls", hud, Vector3.zero);
		fps.gamePauseDialog = pause;
		fps.gameOverDialog = over;
		fps.crosshair = new Texture2D(64, 64);
		fps.crosshair2 = new Texture2D(64, 64);
		fps.crosshair3 = new Texture2D(64, 64);
		fps.Detonators = new[] { detonator };
		fps.prefab_bullet = Host.Asset("Prefabs/Bullet", () => BulletPrefab(music));

		Target<OilTank>("Barrel", "Barrel", new Vector3(-14, 0, 40));
		Target<JetF16>("Plane", "Plane", new Vector3(40, 0, 60));
		Person("Civilian1", "PersonCollider", new Vector3(-18, 0, 44));
		Person("Civilian2", "PersonCollider", new Vector3(-40, 0, 37));
		Person("Policeman", "PoliceMan", new Vector3(36, 0, 58));
		for (int i = 0; i < FPS.totalLevelEnemy[level - 1]; i++)
			Enemy("Enemy" + (i + 1), new Vector3(-8 + 4 * i, 0, 40), rig.transform).enemyType = i % 2 == 1 ? global::Enemy.EnemyType.StandAndFire : global::Enemy.EnemyType.Stand;
		Runner(GameObject.Find("Enemy1").GetComponent<Enemy>(), new Vector3(-12, 0, 37), new Vector3(-60, 0, 37));
		if (level == 2)
		{
			Runner(GameObject.Find("Enemy5").GetComponent<Enemy>(), new Vector3(12, 0, 37), new Vector3(24, 0, 37));
			Chase();
		}
	}

	// A runner stands till the player fires, then runs along his path for 5 s and fires (Enemy1's path runs into Civilian2,
	// level 2's Enemy5's passes no one).
	static void Runner(Enemy enemy, params Vector3[] path)
	{
		enemy.enemyType = global::Enemy.EnemyType.RunAndFire;
		hoMove walk = enemy.GetComponent<hoMove>();
		walk.speed = 0;
		walk.pathContainer = Path(enemy.name + "Path", path);
	}

	// An enemy: the model (child 0), his health bar, "EnemyHead" and "EnemyBody" colliders tagged "EnemyCollider", and his gun's fire.
	public static Enemy Enemy(string name, Vector3 position, Transform target)
	{
		GameObject go = Obj(name, null, position);
		go.tag = "Enemy";
		GameObject model = Obj("Model", go.transform, Vector3.zero);
		model.AddComponent<Animation>().clip = model.animation.GetClip("Idle");
		GameObject bar = Obj("healthbar", Obj("enemyhealth", go.transform, new Vector3(0, 2.3f, 0)).transform, Vector3.zero);
		SphereCollider head = Obj("EnemyHead", go.transform, new Vector3(0, 1.7f, 0)).AddComponent<SphereCollider>();
		head.radius = 0.15f;
		BoxCollider body = Obj("EnemyBody", go.transform, new Vector3(0, 0.9f, 0)).AddComponent<BoxCollider>();
		body.size = new Vector3(0.6f, 1.4f, 0.4f);
		head.tag = body.tag = "EnemyCollider";
		go.AddComponent<hoMove>();
		Enemy enemy = go.AddComponent<Enemy>();
		enemy.player = fps;
		enemy.target_fps = target;
		enemy.enemyHealthBar = bar;
		EnemyFiring firing = go.AddComponent<EnemyFiring>();
		firing.prefab_fireEffect = Obj("FireEffect", go.transform, new Vector3(0, 1.3f, 0.4f));
		firing.fireAudio = Obj("FireAudio", go.transform, Vector3.zero);
		Audio(firing.fireAudio);
		return enemy;
	}

	// A civilian (root tagged "PersonCollider", with CiviliansDead and a trigger body that reports an enemy walking into him) or a policeman (root tagged "PoliceMan", with Swat).
	public static GameObject Person(string name, string tag, Vector3 position)
	{
		GameObject go = Obj(name, null, position);
		go.tag = tag;
		go.AddComponent<Animator>();
		go.AddComponent<Rigidbody>().isKinematic = true;
		BoxCollider body = Obj("Body", go.transform, new Vector3(0, 0.9f, 0)).AddComponent<BoxCollider>();
		body.size = new Vector3(0.6f, 1.8f, 0.4f);
		if (tag == "PoliceMan")
			go.AddComponent<Swat>();
		else
		{
			go.AddComponent<CiviliansDead>();
			body.isTrigger = true;
		}
		return go;
	}

	// A barrel (tag "Barrel", OilTank) or a plane (tag "Plane", JetF16) that blows up when shot enough.
	public static GameObject Target<T>(string name, string tag, Vector3 position) where T : Component
	{
		GameObject go = Obj(name, null, position);
		go.tag = tag;
		go.AddComponent<BoxCollider>().size = new Vector3(1, 1.5f, 1);
		go.AddComponent<T>();
		return go;
	}

	// The chase pieces of a level with a car: the car (tag "car"), its controls, and the GameManager the last bullet hands over to.
	static void Chase()
	{
		Obj("Car", null, new Vector3(5, 0, 20)).tag = "car";
		GameManager manager = Obj("GameManager", null, Vector3.zero).AddComponent<GameManager>();
		manager.sniperRig = GameObject.Find("PlayerRig");
		manager.raceControls = Obj("RaceControls", null, Vector3.zero);
		manager.raceControls.SetActive(false);
		fps.prefab_bullet.GetComponent<Bullet>().gameManager = manager;
	}

	static GameObject Effect(string name)
	{
		GameObject effect = new GameObject(name);
		effect.AddComponent<ParticleSystem>();
		Obj("Particles", effect.transform, Vector3.zero).AddComponent<ParticleSystem>();
		return effect;
	}

	// The slow-motion bullet: its mesh (child 0), its camera (child 1) and its trail (child 2).
	static GameObject BulletPrefab(GameObject audio)
	{
		GameObject go = new GameObject("Bullet");
		go.AddComponent<Rigidbody>();
		go.AddComponent<SphereCollider>().radius = 0.1f;
		Obj("BulletMesh", go.transform, Vector3.zero).AddComponent<MeshRenderer>();
		Obj("BulletCamera", go.transform, new Vector3(0, 0.5f, -2)).AddComponent<Camera>().gameObject.SetActive(false);
		Obj("BulletTrail", go.transform, Vector3.zero).SetActive(false);
		Bullet bullet = go.AddComponent<Bullet>();
		bullet.bulletBloodImpactAudio = bullet.enemyDeathAudio = audio;
		return go;
	}
}

// The engine's part that Unity plays from the weapon's animation events: when its "Reload" clip has run, AnimationEventComplete("Reload").
public class AnimationEvents : MonoBehaviour
{
	public float reloadSeconds = 1.5f;
	float since = -1;

	void Update()
	{
		if (animation.playing != "Reload")
			since = -1;
		else if (since < 0)
			since = Time.time;
		else if (Time.time - since >= reloadSeconds)
		{
			animation.Stop();
			SendMessage("AnimationEventComplete", "Reload");
		}
	}
}
