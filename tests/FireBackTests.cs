using UnityEngine;
using Xunit;
using static LevelTests;

// Jobs 12-14: enemies fire back, blasts, the chase switch.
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
		LoadLevel(1);
		Scenes.fps.totalHealth = 2;
		Host.Run(0.5f);
		Begin();
		Transform enemy = GameObject.Find("Enemy1").transform;
		Player.Fire();
		Assert.Equal("Firing", enemy.GetChild(0).animation.playing);
		Assert.True(Vector3.Dot(enemy.forward, (GameObject.Find("PlayerRig").transform.position - enemy.position).normalized) > 0.99f);
		Host.Run(13);
		Assert.True(Health() < 1);
		Host.Run(25);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void PausingFreezesTheEnemiesAnimations()
	{
		StartLevel(1);
		Begin();
		Player.Fire();
		Animation model = GameObject.Find("Enemy1").transform.GetChild(0).animation;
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
		for (int i = 2; i <= 4; i++)
			Object.Destroy(GameObject.Find("Enemy" + i));
		Begin();
		Player.Fire();
		Host.Run(13 + 4 * 21);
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
		Assert.Equal("2/3", Text("Text_Kill"));
	}

	[Fact]
	public void ABlastReachingACivilianFailsAndPushesHim()
	{
		StartLevel(1);
		Scenes.Target<OilTank>("NearBarrel", "Barrel", new Vector3(0, 0, 20));
		GameObject civilian = Scenes.Person("Civilian", "PersonCollider", new Vector3(3, 0, 22));
		Begin();
		Shoot("NearBarrel");
		Shoot("NearBarrel");
		Assert.NotEqual(Vector3.zero, civilian.rigidbody.velocity);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void APlaneBlastReachingAPolicemanFails()
	{
		StartLevel(1);
		Scenes.Target<JetF16>("Jet", "Plane", new Vector3(0, 0, 20));
		GameObject policeman = Scenes.Person("Policeman", "PoliceMan", new Vector3(3, 0, 22));
		Begin();
		Shoot("Jet");
		Shoot("Jet");
		Assert.True(policeman.rigidbody.isKinematic);
		Shoot("Jet");
		Assert.False(policeman.rigidbody.isKinematic);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void InALevelWithACarTheLastKillSwitchesToTheChase()
	{
		StartLevel(3);
		Scenes.Chase();
		Begin();
		Shoot("Enemy1/EnemyBody");
		Shoot("Enemy2/EnemyBody");
		Host.Run(6);
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.True(GameConstants.isAllenemiesDead);
		Assert.NotNull(GameObject.Find("RaceControls"));
		Assert.Null(GameObject.Find("PlayerRig"));
	}
}
