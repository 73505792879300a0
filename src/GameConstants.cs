/*
 * Static fields that scripts read and write directly, with no events on change. Being static, they
 * outlive scene loads, so a new level starts with the last play's flags until Reset is called.
 */
using UnityEngine;

// The state of a play, shared by all scripts. Reset() clears one play's state and keeps what outlives it.
public static class GameConstants
{
	public const string remove_Ads_Preference_Tag = "remove_ads";

	// kept by Reset()
	public static int levelNo = 1;
	public static string SelectedWeaponName = "m14";
	public static int SelectedWeaponKillPower = 8;
	public static int totalCash;
	public static int totalKills;
	public static bool returnMMfromPause;
	public static bool onPauseAds;

	// one play's state
	public static int Action;
	public static int totalHeadshots;
	public static int currentObjectivePrice;
	public static string currentObjectiveText = string.Empty;
	public static bool isAllenemiesDead;
	public static bool isCivilianDead;
	public static bool isFireEnabled;
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isGameStarted;
	public static bool isMissionCompleted;
	public static bool isShowingObjective;
	public static bool isSlowMotionBullet;
	public static bool isTimeUp;
	public static bool isWrongKilled;
	public static bool islastBUllet;
	public static bool startWaypointEnemycar;
	public static bool wasHeadShot;

	/// <summary>
	/// Sets each of the 18 per-play fields back to its declared initial value. A per-play field
	/// added above but not here carries its value into the next play.
	/// </summary>
	public static void Reset()
	{
		Action = 0;
		totalHeadshots = 0;
		currentObjectivePrice = 0;
		currentObjectiveText = string.Empty;
		isAllenemiesDead = false;
		isCivilianDead = false;
		isFireEnabled = false;
		isGameOver = false;
		isGamePaused = false;
		isGameStarted = false;
		isMissionCompleted = false;
		isShowingObjective = false;
		isSlowMotionBullet = false;
		isTimeUp = false;
		isWrongKilled = false;
		islastBUllet = false;
		startWaypointEnemycar = false;
		wasHeadShot = false;
	}
}
