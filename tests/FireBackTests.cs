/*
 * Plays sniper levels through the LevelTests helpers (brought in with using static) and checks how
 * enemies fire back. Enemies turn, fire and run only after the player's first shot. Bursts wear
 * the health bar down, pausing freezes the enemies' animations, and the slow-motion bullet blocks
 * damage. Barrel and plane blasts kill or push whatever is in reach, and the last kill in a level
 * with a car switches to the chase. Health reads the bar's x scale, which is 1 when health is
 * full.
 */
using UnityEngine;
using Xunit;
using static LevelTests;

// Enemies fire back, blasts, the chase switch.
[Collection("engine")]
public class FireBackTests
{
	static float Health()
	{
		return GameObject.Find("bar").transform.localScale.x;
	}

	[Fact]
	public void EnemiesTurnAndFireOnceThePlayerFiresAndTheirBurstsKillHim()
	{
		// The health is set between loading and the first steps, which StartLevel would run at
		// once, so the level plays with only 2 health from the start.
		LoadLevel(1);
		Scenes.fps.totalHealth = 2;
		Host.Run(0.5f);
		Begin();
		Transform enemy = GameObject.Find("Enemy2").transform;
		Shoot("Enemy1/EnemyBody");
		Assert.Equal("Firing", enemy.GetChild(0).animation.playing);
		// A dot above 0.99 between Enemy2's facing and the direction to the player means it faces
		// him within about 8 degrees.
		Assert.True(Vector3.Dot(enemy.forward, (GameObject.Find("PlayerRig").transform.position - enemy.position).normalized) > 0.99f);
		Host.Run(12);
		Assert.True(Health() < 1);
		Host.Run(25);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void ARunnerRunsOnceThePlayerFiresThenStopsAndFiresAndCanBeShot()
	{
		StartLevel(2);
		Begin();
		Enemy runner = GameObject.Find("Enemy5").GetComponent<Enemy>();
		Shoot("Enemy1/EnemyHead");
		Host.Run(2);
		// Assert.Equal goes through Vector3.Equals, which compares components exactly rather than
		// with =='s tolerance, so the runner must stand exactly on this point.
		Assert.Equal(new Vector3(24, 0, 37), runner.transform.position);
		Assert.False(runner.firing);
		Host.Run(3);
		Assert.True(runner.firing);
		Assert.Equal("Firing", runner.transform.GetChild(0).animation.playing);
		Shoot("Enemy5/EnemyBody");
		// The kill of Enemy1 plus the runner's makes two of level 2's three.
		Assert.Equal("2/3", Text("Text_Kill"));
	}

	[Fact]
	public void ARunnerKilledByTheLastBulletBeforeHisRunEndsStaysDeadAndDoesNotFire()
	{
		StartLevel(2);
		Begin();
		Enemy runner = GameObject.Find("Enemy5").GetComponent<Enemy>();
		Shoot("Enemy1/EnemyBody");
		Shoot("Enemy2/EnemyBody");
		// The third kill meets level 2's target of three and is the last bullet; 2.5 seconds later
		// the runner must still show Death and not fire.
		Shoot("Enemy5/EnemyBody");
		Host.Run(2.5f);
		Assert.False(runner.firing);
		Assert.Equal("Death", runner.transform.GetChild(0).animation.playing);
	}

	[Fact]
	public void PausingFreezesTheEnemiesAnimations()
	{
		StartLevel(1);
		Begin();
		Player.Fire();
		Animation model = GameObject.Find("Enemy2").transform.GetChild(0).animation;
		Player.Key(KeyCode.Escape);
		Assert.Equal(0, model["Firing"].speed);
		Player.Click("pause_resume_button");
		Host.Step();
		Assert.Equal(1, model["Firing"].speed);
	}

	[Fact]
	public void SomeBurstsWoundAndSomeDoNot()
	{
		StartLevel(1);
		foreach (int i in new[] { 1, 3, 4 })
			Object.Destroy(GameObject.Find("Enemy" + i));
		Begin();
		Player.Fire();
		// With only Enemy2 left, it fires at the player for 12 + 4 * 20 = 92 seconds.
		Host.Run(12 + 4 * 20);
		// The lost fraction of the bar times totalHealth gives whole wounds; for example, a bar at
		// 0.8 with a totalHealth of 10 gives 2. The range from 0.5 to 4.5 allows 1 to 4 wounds
		// with slack for rounding.
		float wounds = (1 - Health()) * Scenes.fps.totalHealth;
		Assert.InRange(wounds, 0.5f, 4.5f);
	}

	[Fact]
	public void DamageIsIgnoredDuringTheSlowMotionBullet()
	{
		StartLevel(3);
		Begin();
		Shoot("Enemy1/EnemyBody");
		Shoot("Enemy2/EnemyBody");
		Assert.True(GameConstants.isSlowMotionBullet);
		Scenes.fps.DoDamage();
		Assert.Equal(1, Health());
	}

	[Fact]
	public void ABarrelShotUntilDestroyedKillsTheEnemiesWithinReach()
	{
		StartLevel(1);
		Begin();
		Shoot("Barrel");
		Assert.Equal("0/3", Text("Text_Kill"));
		Shoot("Barrel");
		// The barrel reports destruction on its second hit, as ClassTests shows for OilTank, and
		// the blast kills Enemy1 and Enemy2 but not Enemy3.
		Assert.Equal("2/3", Text("Text_Kill"));
		Assert.True(GameObject.Find("Enemy1").GetComponent<Enemy>().isHit);
		Assert.False(GameObject.Find("Enemy3").GetComponent<Enemy>().isHit);
	}

	[Fact]
	public void ABlastDoesNotCountAnEnemyAlreadyHit()
	{
		StartLevel(1);
		Begin();
		Shoot("Enemy1/EnemyBody");
		Shoot("Barrel");
		Shoot("Barrel");
		// Enemy1 was already counted, so the blast adds only Enemy2: 1 + 1 = 2.
		Assert.Equal("2/3", Text("Text_Kill"));
	}

	[Fact]
	public void ABlastReachingACivilianFailsAndPushesHim()
	{
		StartLevel(1);
		GameObject civilian = GameObject.Find("Civilian1");
		Begin();
		Shoot("Enemy1/EnemyBody");
		Shoot("Barrel");
		Shoot("Barrel");
		Assert.NotEqual(Vector3.zero, civilian.rigidbody.velocity);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void APlaneBlastReachingAPolicemanFails()
	{
		StartLevel(1);
		GameObject policeman = GameObject.Find("Policeman");
		Begin();
		Shoot("Enemy1/EnemyBody");
		Shoot("Plane");
		Shoot("Plane");
		// The plane, like the JetF16 in ClassTests, is destroyed only by its third hit, so the
		// policeman stays kinematic until then.
		Assert.True(policeman.rigidbody.isKinematic);
		Shoot("Plane");
		Assert.False(policeman.rigidbody.isKinematic);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void InALevelWithACarTheLastKillSwitchesToTheChase()
	{
		StartLevel(2);
		Begin();
		Shoot("Enemy1/EnemyBody");
		Shoot("Enemy2/EnemyBody");
		Shoot("Enemy3/EnemyBody");
		Host.Run(6);
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.True(GameConstants.isAllenemiesDead);
		Assert.NotNull(GameObject.Find("RaceControls"));
		// The scene stays Level2: the chase comes from swapping the player rig for the race
		// controls, not from loading another level.
		Assert.Null(GameObject.Find("PlayerRig"));
	}
}
