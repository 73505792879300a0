/*
 * Drives the menu scenes, the level and gun pickers and the Game Over screen through simulated
 * clicks and keys, then checks scene changes, PlayerPrefs and GameConstants. Each test starts a
 * scene with Scenes.Start and then seeds PlayerPrefs or GameConstants before the first Host.Step,
 * because the scene's Start reads them on that step. A dialog is judged by the y of its root
 * object. It has one resting value while shown and a lower one once dismissed, compared to three
 * decimals after Player.Wait lets the slide finish. The helpers find objects by name, so a renamed
 * scene object breaks them.
 */
using UnityEngine;
using Xunit;

// The menus and the game-over screen, played by clicks and keys.
[Collection("engine")]
public class MenuTests
{
	static float Y(string name)
	{
		return GameObject.Find(name).transform.position.y;
	}

	/// <summary>
	/// A level tile counts as locked while the SpriteRenderer on its first child is enabled. Tiles
	/// carry the global level number, so mission 2's eighth level is Tile8.
	/// </summary>
	static bool Locked(int level)
	{
		return GameObject.Find("Tile" + level).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled;
	}

	static void Click(string name)
	{
		// Player.Click returns false when the named object can't be clicked, and this turns that
		// into a failure naming the object. Tests that expect a button to be absent call
		// Player.Click directly and assert false.
		Assert.True(Player.Click(name), name + " is not on screen");
	}

	static void Shows(string level)
	{
		Assert.Equal(level, Application.loadedLevelName);
	}

	// What FPS leaves when it loads "Game Over" after the training win; the screen's Start reads it at the next step.
	static void Ended(int level, bool won, bool wrongKill, int headshots, int cash)
	{
		// Reset comes first so flags set by an earlier Ended call, as in RateAsked, don't carry
		// over. isTimeUp is derived so that exactly one outcome holds: won=false with
		// wrongKill=false gives the time-up screen. The arrays are zero-based, so level 2 reads
		// index 1.
		GameConstants.Reset();
		GameConstants.levelNo = level;
		GameConstants.isMissionCompleted = won;
		GameConstants.isWrongKilled = wrongKill;
		GameConstants.isTimeUp = !won && !wrongKill;
		GameConstants.totalHeadshots = headshots;
		GameConstants.currentObjectivePrice = won ? LevelSelection.missionPrice[level - 1] : 0;
		GameConstants.currentObjectiveText = LevelSelection.missionObjectives[level - 1];
		GameConstants.totalCash = cash;
		PlayerPrefs.SetInt("totalcash", cash);
		// Both training flags mark the tutorial as done, so the screen takes its normal branch.
		// FirstWinIsTraining sets the static flag back to true after calling this.
		PlayerPrefs.SetInt("training", 1);
		MissionSelectionScript.training = false;
	}

	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void MainMenuReadsCashOpensLinksAndAsksBeforeQuitting()
	{
		Scenes.Start("MainMenu");
		// The cash is stored after Scenes.Start, which resets PlayerPrefs, and before Host.Step,
		// when the menu's Start copies it into GameConstants.totalCash.
		PlayerPrefs.SetInt("totalcash", 450);
		Host.Step();
		Assert.Equal(450, GameConstants.totalCash);
		Assert.Null(GameObject.Find("RemoveAdsButton"));
		Assert.Null(GameObject.Find("RestoreButton"));
		Click("MoreAppsButton");
		Click("FeedbackButton");
		Assert.Contains("AGameUtils.moreAppsLink", Debug.logged);
		Assert.Contains("AGameUtils.SendFeedbackMail", Debug.logged);
		// YesButton belongs to the exit dialog and can't be clicked until Escape brings the dialog
		// up.
		Assert.False(Player.Click("YesButton"));
		Player.Key(KeyCode.Escape);
		Player.Wait(1);
		MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
		// The shown exit dialog rests at y 0, and No slides it back to -10. isAdShownOnEscape
		// follows the dialog.
		Assert.Equal(0, Y("ExitDialog"), 3);
		Assert.True(menu.isAdShownOnEscape);
		Click("NoButton");
		Player.Wait(1.5f);
		Assert.Equal(-10, Y("ExitDialog"), 3);
		Assert.False(menu.isAdShownOnEscape);
		Click("PlayButton");
		Shows("MissionSelection");
		Click("BackButton");
		Shows("MainMenu");
		Player.Key(KeyCode.Escape);
		Player.Wait(1);
		Click("YesButton");
		Assert.True(Host.quitRequested);
	}

	[Fact]
	public void MissionChoiceOpensItsLevelsAndEscapeGoesBack()
	{
		Scenes.Start("MissionSelection");
		PlayerPrefs.SetInt("training", 1);
		Host.Step();
		// With "training" stored as 1, Start clears the static training flag.
		Assert.False(MissionSelectionScript.training);
		Click("Mission2");
		Shows("LevelSelection");
		// The clicked mission is saved under "Mission" for LevelSelection to read. Each Escape
		// then backs out one scene.
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
		Player.Key(KeyCode.Escape);
		Shows("MissionSelection");
		Player.Key(KeyCode.Escape);
		Shows("MainMenu");
	}

	[Fact]
	public void LevelSelectionUnlocksWonLevelsAndDrivesToGuns()
	{
		Scenes.Start("LevelSelection");
		PlayerPrefs.SetInt("Mission", 1);
		// A saved "Mission1Level" of 3 opens tiles 1 to 3 and leaves 4 locked. Before any tile is
		// clicked, the objective is the mission's first one, index 0.
		PlayerPrefs.SetInt("Mission1Level", 3);
		Host.Step();
		Assert.False(Locked(3));
		Assert.True(Locked(4));
		Assert.Equal(LevelSelection.missionObjectives[0], Text("Objective"));
		Click("Tile3");
		// Selecting a tile swaps its sprite and the preview image for that level and shows
		// objective index 2, which belongs to level 3.
		Assert.Equal("2D/LevelSelection/Mission/03", GameObject.Find("Tile3").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("2D/LevelSelection/images/level-3", GameObject.Find("LevelImage").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(LevelSelection.missionObjectives[2], Text("Objective"));
		Click("DriveButton");
		Shows("GunSelection");
		Assert.Equal(3, GameConstants.levelNo);
	}

	[Fact]
	public void LockedLevelShowsTheLockDialogUntilOk()
	{
		Scenes.Start("LevelSelection");
		PlayerPrefs.SetInt("Mission", 1);
		Host.Step();
		// With no "Mission1Level" saved, only level 1 is open.
		Assert.False(Locked(1));
		Assert.True(Locked(2));
		Assert.False(Player.Click("OkButton"));
		Click("Tile2");
		// Drive on a locked tile keeps the scene and raises the lock dialog to y 0. Ok lowers it
		// to -5.
		Click("DriveButton");
		Player.Wait(1);
		Shows("LevelSelection");
		Assert.Equal(0, Y("LockDialog"), 3);
		Click("OkButton");
		Player.Wait(1.5f);
		Assert.Equal(-5, Y("LockDialog"), 3);
		Click("BackButton");
		Shows("MissionSelection");
	}

	[Fact]
	public void MissionTwoCountsItsLevelsFromSix()
	{
		Scenes.Start("LevelSelection");
		PlayerPrefs.SetInt("Mission", 2);
		PlayerPrefs.SetInt("Mission2Level", 8);
		Host.Step();
		// Mission 2 starts at level 6, so its first objective is index 5. "Mission2Level" 8 opens
		// tiles up to Tile8.
		Assert.Equal(LevelSelection.missionObjectives[5], Text("Objective"));
		Assert.False(Locked(8));
		Assert.True(Locked(9));
		Click("Tile8");
		Click("DriveButton");
		Shows("GunSelection");
		Assert.Equal(8, GameConstants.levelNo);
		// The extra step runs GunSelection's Start, which stores "UnlockedGun" as 3 for level 8.
		Host.Step();
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedGun"));
	}

	[Fact]
	public void MissionThreeStartsWithLevelElevenOnly()
	{
		Scenes.Start("LevelSelection");
		PlayerPrefs.SetInt("Mission", 3);
		Host.Step();
		// With no saved progress, Start writes 11, the first level of mission 3.
		Assert.Equal(11, PlayerPrefs.GetInt("Mission3Level"));
		Assert.False(Locked(11));
		Assert.True(Locked(12));
		// A locked tile can still be selected, and its objective (index 14 for level 15) is shown.
		// Only Drive is refused, and it raises the lock dialog.
		Click("Tile15");
		Assert.Equal(LevelSelection.missionObjectives[14], Text("Objective"));
		Click("DriveButton");
		Player.Wait(1);
		Assert.Equal(0, Y("LockDialog"), 3);
		Click("Tile11");
		Click("DriveButton");
		Assert.Equal(11, GameConstants.levelNo);
	}

	[Fact]
	public void UnlockedGunIsBrowsedAndSelected()
	{
		Scenes.Start("GunSelection");
		PlayerPrefs.SetInt("Mission", 1);
		PlayerPrefs.SetInt("Mission1Level", 3);
		GameConstants.levelNo = 3;
		Host.Step();
		// The first gun has no LeftButton. Right, right, left ends on the second gun, m200, which
		// is open at "Mission1Level" 3.
		Assert.Null(GameObject.Find("LeftButton"));
		Click("RightButton");
		Click("RightButton");
		Click("LeftButton");
		Assert.NotNull(GameObject.Find("m200"));
		Assert.Null(GameObject.Find("Locked"));
		Assert.Equal(0.4f, GameObject.Find("Bar1").transform.localScale.x);
		Assert.Equal(0.25f, GameObject.Find("Bar2").transform.localScale.x);
		Click("SelectButton");
		// Select loads "Level" followed by levelNo and stores the gun's name and kill power.
		Shows("Level3");
		Assert.Equal("m200", GameConstants.SelectedWeaponName);
		Assert.Equal(15, GameConstants.SelectedWeaponKillPower);
	}

	[Fact]
	public void LockedGunShowsItsHintAndBlocksTheButtonsUntilOk()
	{
		Scenes.Start("GunSelection");
		PlayerPrefs.SetInt("Mission", 1);
		// "Mission1Level" 1 leaves the second gun locked.
		PlayerPrefs.SetInt("Mission1Level", 1);
		Host.Step();
		Click("RightButton");
		Assert.NotNull(GameObject.Find("Locked"));
		Click("SelectButton");
		Player.Wait(1);
		Shows("GunSelection");
		// The unlock dialog rests at y -1 while shown and -10 once dismissed. The asserted text
		// keeps its leading spaces as written.
		Assert.Equal(-1, Y("UnlockDialog"), 3);
		Assert.Equal("  You have to complete 1th Level", Text("UnlockText"));
		// While the dialog is open, Left and Back do nothing: m200 stays shown and the scene
		// stays.
		Click("LeftButton");
		Click("BackButton");
		Assert.NotNull(GameObject.Find("m200"));
		Shows("GunSelection");
		Click("OkButton");
		Player.Wait(1);
		Assert.Equal(-10, Y("UnlockDialog"), 3);
		Click("LeftButton");
		Assert.NotNull(GameObject.Find("m14"));
		Player.Key(KeyCode.Escape);
		Shows("LevelSelection");
	}

	[Fact]
	public void CompletedLevelPaysHeadshotsAndLeadsOn()
	{
		Scenes.Start("Game Over");
		PlayerPrefs.SetInt("GamePlayCount", 2);
		// GamePlayCount goes from 2 to 3 on this screen, and 3 brings up the rate dialog.
		Ended(2, true, false, 2, 1150);
		Host.Step();
		// The asserted totals imply 15 cash per headshot: 1150 + 2×15 = 1180 here, and 300 + 1×15
		// = 315 in WrongKill. The mission cash shown in "Cash" is not part of "TotalCash".
		Assert.Equal("150", Text("Cash"));
		Assert.Equal("2", Text("Headshots"));
		Assert.Equal("30", Text("Perfect"));
		Assert.Equal("1180", Text("TotalCash"));
		Assert.Equal(LevelSelection.missionObjectives[1], Text("Objective"));
		Assert.NotNull(GameObject.Find("LevelCompleted"));
		Assert.Null(GameObject.Find("LevelFailed"));
		Assert.Null(GameObject.Find("RestartButton"));
		Assert.Equal(3, PlayerPrefs.GetInt("GamePlayCount"));
		Player.Wait(1);
		Assert.Equal(0, Y("RateDialog"), 3);
		Click("CancelButton");
		Player.Wait(1);
		Assert.Equal(-5, Y("RateDialog"), 3);
		Click("NextButton");
		Shows("LevelSelection");
	}

	[Fact]
	public void FirstWinIsTrainingAndOffersOnlyTheMainMenu()
	{
		Scenes.Start("Game Over");
		Ended(1, true, false, 0, 100);
		// This is set after Ended, which sets it to false.
		MissionSelectionScript.training = true;
		Host.Step();
		Assert.Null(GameObject.Find("NextButton"));
		Assert.Null(GameObject.Find("RestartButton2"));
		Click("MainMenuButton");
		Shows("MissionSelection");
	}

	[Fact]
	public void WrongKillFailsWithoutNext()
	{
		Scenes.Start("Game Over");
		Ended(4, false, true, 1, 300);
		Host.Step();
		Assert.NotNull(GameObject.Find("LevelFailed"));
		Assert.Null(GameObject.Find("NextButton"));
		// A wrong kill pays no mission cash but still pays the headshot bonus, and the screen's
		// Start clears isWrongKilled.
		Assert.Equal("0", Text("Cash"));
		Assert.Equal("315", Text("TotalCash"));
		Assert.False(GameConstants.isWrongKilled);
		Click("MainMenuButton");
		Shows("MissionSelection");
	}

	[Fact]
	public void TimeUpOffersRestart()
	{
		Scenes.Start("Game Over");
		// With neither won nor wrong kill, Ended marks the time as up. Restart reloads "Level7".
		Ended(7, false, false, 0, 0);
		Host.Step();
		Assert.NotNull(GameObject.Find("LevelTimeUp"));
		Assert.Null(GameObject.Find("NextButton"));
		Click("RestartButton");
		Shows("Level7");
	}

	static bool RateAsked()
	{
		// Host.LoadLevel is used instead of Scenes.Start so that PlayerPrefs, GamePlayCount and
		// RateUs survive between calls. A shown dialog rests at 0 and a hidden one at -5, and -1
		// splits the two.
		Host.LoadLevel("Game Over");
		Ended(3, true, false, 0, 500);
		Host.Step();
		Player.Wait(1);
		return Y("RateDialog") > -1;
	}

	[Fact]
	public void RateUsAsksOnOddWinsFromTheThirdUntilRated()
	{
		Scenes.Start("Game Over");
		PlayerPrefs.SetInt("GamePlayCount", 1);
		// From GamePlayCount 1, the successive wins raise it to 2, 3, 4 and 5, and the dialog is
		// asked for at 3 and 5. After Yes stores "RateUs" 1, the wins at 6 and 7 no longer ask.
		Assert.False(RateAsked());
		Assert.True(RateAsked());
		Click("NoButton");
		Player.Wait(1);
		Assert.Equal(-5, Y("RateDialog"), 3);
		Assert.Contains("AGameUtils.SendFeedbackMail", Debug.logged);
		Assert.False(RateAsked());
		Assert.True(RateAsked());
		Click("YesButton");
		Assert.Null(GameObject.Find("RateDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		Assert.Contains("AGameUtils.rateUsLink", Debug.logged);
		Assert.False(RateAsked());
		Assert.False(RateAsked());
	}
}
