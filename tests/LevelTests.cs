using UnityEngine;
using Xunit;

[Collection("engine")]
public class LevelTests
{
	static void StartLevel(int level)
	{
		GameConstants.levelNo = level;
		GameConstants.SelectedWeaponName = "m14";
		GameConstants.SelectedWeaponKillPower = 8;
		Scenes.Start("Level" + level);
		Host.Run(0.5f);
	}

	[Fact]
	public void Smoke()
	{
		StartLevel(1);
		System.Console.WriteLine(Player.Shown());
		Assert.True(Player.Click("begin_button"));
		Host.Run(0.5f);
		System.Console.WriteLine(Player.Shown());
		System.Console.WriteLine($"paused {GameConstants.isGamePaused} fire {GameConstants.isFireEnabled} started {GameConstants.isGameStarted} over {GameConstants.isGameOver} obj {GameConstants.isShowingObjective} ts {Time.timeScale} t {Time.time}");
		Assert.True(Player.Aim("Enemy1/EnemyHead"));
		Player.Fire();
		System.Console.WriteLine(Player.Shown());
		Assert.True(Player.Aim("Enemy2/EnemyBody"));
		Player.Fire();
		System.Console.WriteLine(Player.Shown());
		Assert.True(Player.Aim("Enemy3/EnemyBody"));
		Player.Fire();
		Host.Run(6);
		System.Console.WriteLine(Player.Shown());
		Assert.Equal("Game Over", Application.loadedLevelName);
	}
}
