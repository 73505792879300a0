/*
 * Plays the sniper levels through the host's level scene and holds the helpers that FireBackTests
 * also uses. LoadLevel sets the level number, the m14 weapon with kill power 8 and zero cash
 * before Scenes.Start, and StartLevel adds half a second of steps. Begin clicks the begin button,
 * Shoot aims at a named target and fires, and AssertGameOver runs 3 seconds and expects the Game
 * Over scene showing the named panel. The tests cover the objective screen, the clock, pause,
 * aiming, the magazine, zoom, kill counting, mission unlocking, and the ways a level fails.
 */
using UnityEngine;
using Xunit;

// The sniper level, played through the host's level scene.
[Collection("engine")]
public class LevelTests
{
	internal static void StartLevel(int level)
	{
		LoadLevel(level);
		Host.Run(0.5f);
	}

	internal static void LoadLevel(int level)
	{
		GameConstants.levelNo = level;
		GameConstants.SelectedWeaponName = "m14";
		GameConstants.SelectedWeaponKillPower = 8;
		GameConstants.totalCash = 0;
		Scenes.Start("Level" + level);
	}

	internal static void Begin()
	{
		// Click returning false means the button was not found or was not hit, so the test stops
		// here instead of playing on without a started level.
		Assert.True(Player.Click("begin_button"));
		Host.Run(0.5f);
	}

	internal static void Shoot(string target)
	{
		Assert.True(Player.Aim(target));
		Player.Fire();
	}

	internal static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	internal static void AssertGameOver(string shown)
	{
		Host.Run(3);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find(shown));
	}

	[Fact]
	public void LevelStartShowsTheObjectiveAndBeginStartsPlay()
	{
		StartLevel(1);
		Assert.Equal("Kill 3 enemies", Text("objective_text"));
		Assert.Equal("100", Text("text_reward"));
		// Firing stays off while the objective is shown; only Begin turns it on.
		Assert.False(GameConstants.isFireEnabled);
		Begin();
		Assert.True(GameConstants.isFireEnabled);
		Assert.Equal("0/3", Text("Text_Kill"));
		Assert.Equal("2:30", Text("Text_Time"));
		Host.Run(1);
		// Begin's half second does not yet show on the clock; one more second takes 2:30 to 2:29.
		Assert.Equal("2:29", Text("Text_Time"));
	}

	[Fact]
	public void PauseStopsTheClockAndResumeRestartQuitWork()
	{
		StartLevel(1);
		Begin();
		Player.Click("PauseButton");
		Assert.True(GameConstants.isGamePaused);
		Host.Run(3);
		Assert.Equal("2:30", Text("Text_Time"));
		Assert.True(Player.Click("pause_resume_button"));
		Host.Run(1);
		Assert.Equal("2:29", Text("Text_Time"));
		Player.Key(KeyCode.Escape);
		Assert.True(GameConstants.isGamePaused);
		Player.Click("pause_restart_button");
		Host.Run(0.5f);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.True(GameConstants.isShowingObjective);
		Begin();
		Player.Key(KeyCode.Escape);
		Player.Click("pause_quit_button");
		// Quit loads MainMenu at once, with no host steps in between.
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void DragTurnsTheViewFireEmptiesTheMagazineReloadRefillsItZoomNarrowsTheView()
	{
		StartLevel(1);
		Begin();
		Transform rig = GameObject.Find("PlayerRig").transform;
		Player.Drag(100, 0);
		// A horizontal drag of 100 ends at 20 degrees of yaw; the last argument asks for one
		// decimal place of precision.
		Assert.Equal(20, rig.localEulerAngles.y, 1);
		Player.Drag(0, 1000);
		// Both long drags stop at limits: 290 is -70 read back through eulerAngles, which keeps
		// angles within 0 to 360, and 80 is the limit the other way.
		Assert.Equal(290, rig.localEulerAngles.x, 1);
		Player.Drag(0, -2000);
		Assert.Equal(80, rig.localEulerAngles.x, 1);
		Shoot("Enemy1/EnemyBody");
		for (int shot = 2; shot <= 10; shot++)
			Player.Fire();
		// Ten shots empty the magazine: one from Shoot and nine from the loop.
		Assert.Equal(0, Scenes.fps.bulletsPerMagazine);
		Player.Fire();
		Host.Run(2);
		// Firing on an empty magazine, followed by 2 seconds, leaves it full again at 10.
		Assert.Equal(10, Scenes.fps.bulletsPerMagazine);
		Player.Press(new Vector3(30, 40, 0));
		Host.Run(0.1f);
		// After 0.1 second the zoom is only partway, so the field of view lies between the full
		// scope's 23 and the normal 60.
		Assert.InRange(Camera.main.fieldOfView, 24, 59);
		Host.Run(0.9f);
		Assert.True(GameObject.Find("ScopeChild").activeSelf);
		Assert.Equal(23, Camera.main.fieldOfView);
		Player.Press(new Vector3(30, 40, 0));
		Assert.Equal(60, Camera.main.fieldOfView);
		// Null means ScopeChild is now inactive, since GameObject.Find skips inactive objects.
		Assert.Null(GameObject.Find("ScopeChild"));
	}

	[Fact]
	public void KillsCountAndTheLastBulletCompletesTheMission()
	{
		StartLevel(1);
		PlayerPrefs.SetInt("training", 1);
		PlayerPrefs.SetInt("Mission", 1);
		PlayerPrefs.SetInt("Mission1Level", 1);
		Begin();
		Shoot("Enemy1/EnemyBody");
		Assert.Equal("1/3", Text("Text_Kill"));
		Shoot("Enemy2/EnemyHead");
		Assert.Equal("2/3", Text("Text_Kill"));
		Shoot("Enemy3/EnemyBody");
		Assert.True(GameConstants.isSlowMotionBullet);
		Host.Run(3);
		AssertGameOver("LevelCompleted");
		// LoadLevel set the cash to 0, so 100 is exactly level 1's reward, and Mission1Level moves
		// from 1 to 2.
		Assert.Equal(100, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal(2, PlayerPrefs.GetInt("Mission1Level"));
	}

	[Fact]
	public void TheTrainingWinUnlocksNothing()
	{
		StartLevel(3);
		PlayerPrefs.SetInt("Mission", 1);
		PlayerPrefs.SetInt("Mission1Level", 1);
		Begin();
		Shoot("Enemy1/EnemyBody");
		Shoot("Enemy2/EnemyBody");
		AssertGameOver("LevelCompleted");
		Assert.Equal(1, PlayerPrefs.GetInt("training"));
		// Level 3 is the training level: winning it sets training to 1 but leaves Mission1Level at
		// 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Mission1Level"));
	}

	[Fact]
	public void BodyShotTakesTheKillPowerHeadShotKillsAtOnce()
	{
		StartLevel(1);
		Begin();
		Enemy first = GameObject.Find("Enemy1").GetComponent<Enemy>(), second = GameObject.Find("Enemy2").GetComponent<Enemy>();
		Shoot("Enemy1/EnemyBody");
		// A body shot takes the kill power of 8 from a health of 6, leaving -2.
		Assert.Equal(6 - 8, first.GetHealth());
		Assert.Equal(0, GameConstants.totalHeadshots);
		Shoot("Enemy2/EnemyHead");
		Assert.Equal(0, second.GetHealth());
		Assert.Equal(1, GameConstants.totalHeadshots);
		Assert.True(first.isHit && second.isHit);
	}

	[Fact]
	public void HeadshotObjectiveCountsOnlyHeadshots()
	{
		StartLevel(5);
		Begin();
		Shoot("Enemy1/EnemyBody");
		// On a headshot objective a body kill adds nothing to the 0/2 count.
		Assert.Equal("0/2", Text("Text_Kill"));
		Shoot("Enemy2/EnemyHead");
		Assert.Equal("1/2", Text("Text_Kill"));
	}

	[Fact]
	public void HeadshotsInARowBrokenByABodyKillFails()
	{
		StartLevel(7);
		Begin();
		Shoot("Enemy1/EnemyHead");
		Assert.Equal("1/3", Text("Text_Kill"));
		Shoot("Enemy2/EnemyBody");
		// One head kill and then a body kill break the row, and the failure text is set at once.
		Assert.Equal("Headshots in a row failed.", Scenes.fps.gameOverDialog.objectiveText.text);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void EveryEnemyDeadWithoutTheObjectiveFails()
	{
		StartLevel(5);
		Begin();
		for (int i = 1; i <= 4; i++)
			Shoot("Enemy" + i + "/EnemyBody");
		// All four enemies die by body shots, so level 5's two-headshot objective can no longer be
		// met.
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void ShootingACivilianFails()
	{
		StartLevel(1);
		Begin();
		Shoot("Civilian1/Body");
		// A shot civilian loses kinematic, so physics takes over his body.
		Assert.False(GameObject.Find("Civilian1").rigidbody.isKinematic);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void ShootingAPolicemanFails()
	{
		StartLevel(1);
		Begin();
		Shoot("Policeman/Body");
		Assert.False(GameObject.Find("Policeman").rigidbody.isKinematic);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void TheRunnerReachingACivilianOnHisPathFails()
	{
		StartLevel(1);
		Begin();
		Player.Fire();
		// A shot fired without aiming sets off level 1's runner (Enemy1), who reaches a civilian
		// beyond x = -39 within 2.5 seconds.
		Host.Run(2.5f);
		Assert.True(GameObject.Find("Enemy1").transform.position.x < -39);
		Assert.True(GameConstants.isWrongKilled);
		AssertGameOver("LevelFailed");
	}

	[Fact]
	public void TheClockRollsMinutesOverAndRunsOutToTimeUp()
	{
		StartLevel(3);
		Begin();
		Host.Run(31);
		// 31 seconds in, the clock has crossed from the minute into 0:59.
		Assert.Equal("0:59", Text("Text_Time"));
		Host.Run(57);
		// 57 more seconds leave about 2, which AssertGameOver's 3-second run uses up, ending in
		// time up.
		AssertGameOver("LevelTimeUp");
	}
}
