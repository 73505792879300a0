/*
 * Checks rules that single game classes hold, mostly without loading a level: how the Timer
 * toggles and counts seconds, what GameConstants.Reset clears and keeps, that the first 15 entries
 * of the level tables can be won, and how many hits a barrel and a jet take before they report
 * destruction. The class is in the "engine" xUnit collection, so its tests never run alongside the
 * other test classes that share the static host and game state.
 */
using UnityEngine;
using Xunit;

// The rules that the game's own classes carry and the game rests on.
[Collection("engine")]
public class ClassTests
{
	[Fact]
	public void TimerTogglesEachDurationAndCountsWholeSecondsWithoutPauses()
	{
		Host.Reset();
		Timer timer = new GameObject("Timer").AddComponent<Timer>();
		timer.SetTimeDuration(2);
		timer.StartTimer();
		Host.Run(1.5f);
		Assert.False(timer.Toggle());
		Assert.Equal(1, timer.GetElapsedTime());
		Host.Run(0.6f);
		Assert.True(timer.Toggle());
		// Toggle gives true once for each duration that passes, so a second call in the same frame
		// gives false again.
		Assert.False(timer.Toggle());
		timer.pause();
		Host.Run(5);
		// The five paused seconds add nothing: 1.5 + 0.6 = 2.1 running seconds still read as 2
		// whole seconds.
		Assert.Equal(2, timer.GetElapsedTime());
		Assert.False(timer.Toggle());
		timer.resume();
		Host.Run(2);
		Assert.True(timer.Toggle());
		// 2.1 + 2 = 4.1 running seconds count as 4, with the pause left out.
		Assert.Equal(4, timer.GetElapsedTime());
		timer.Stop();
		Assert.Equal(0, timer.GetElapsedTime());
	}

	[Fact]
	public void ResetClearsOnePlayAndKeepsWhatOutlivesIt()
	{
		GameConstants.levelNo = 7;
		GameConstants.SelectedWeaponName = "m107";
		GameConstants.totalCash = 500;
		GameConstants.totalKills = 9;
		GameConstants.returnMMfromPause = GameConstants.onPauseAds = true;
		GameConstants.totalHeadshots = 3;
		GameConstants.isGameOver = GameConstants.isGamePaused = GameConstants.isWrongKilled = GameConstants.isSlowMotionBullet = true;
		// Host.Reset is not needed here: only static GameConstants fields are involved and no
		// scene is built.
		GameConstants.Reset();
		Assert.Equal(7, GameConstants.levelNo);
		Assert.Equal("m107", GameConstants.SelectedWeaponName);
		Assert.Equal(500, GameConstants.totalCash);
		Assert.Equal(9, GameConstants.totalKills);
		Assert.True(GameConstants.returnMMfromPause && GameConstants.onPauseAds);
		Assert.Equal(0, GameConstants.totalHeadshots);
		Assert.False(GameConstants.isGameOver || GameConstants.isGamePaused || GameConstants.isWrongKilled || GameConstants.isSlowMotionBullet);
		// GameConstants is static and shared with the other tests in the collection, so the two
		// flags that Reset keeps are set back by hand.
		GameConstants.returnMMfromPause = GameConstants.onPauseAds = false;
	}

	[Fact]
	public void EveryLevelIsWinnableWithItsEnemiesAndHasTimeOnItsClock()
	{
		for (int i = 0; i < 15; i++)
		{
			// A level with a normalKill of 0 is treated as a headshots-in-a-row level, and its
			// target comes from headshotRowKill instead.
			int kills = LevelSelection.normalKill[i] > 0 ? LevelSelection.normalKill[i] : LevelSelection.headshotRowKill[i];
			Assert.InRange(kills, 1, FPS.totalLevelEnemy[i]);
			// The headshot target may not exceed normalKill, so a row level with normalKill 0 must
			// also have a headshotKill of 0.
			Assert.InRange(LevelSelection.headshotKill[i], 0, LevelSelection.normalKill[i]);
			Assert.Equal(0, LevelSelection.jumpKill[i]);
			Assert.True(LevelSelection.timeMinutes[i] * 60 + LevelSelection.timeSeconds[i] > 0);
			Assert.False(string.IsNullOrEmpty(LevelSelection.missionObjectives[i]));
		}
	}

	[Fact]
	public void BarrelAndJetReportOnlyTheDestroyingHit()
	{
		Host.Reset();
		OilTank barrel = new GameObject("Barrel").AddComponent<OilTank>();
		JetF16 jet = new GameObject("Jet").AddComponent<JetF16>();
		// C# evaluates array elements left to right, so the calls happen in the order written: the
		// barrel reports only its 2nd hit, the jet only its 3rd, and later hits give false again.
		Assert.Equal(new[] { false, true, false }, new[] { barrel.DoDamage(), barrel.DoDamage(), barrel.DoDamage() });
		Assert.Equal(new[] { false, false, true, false }, new[] { jet.DoDamage(), jet.DoDamage(), jet.DoDamage(), jet.DoDamage() });
	}
}
