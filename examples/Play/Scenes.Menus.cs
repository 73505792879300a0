/*
 * Builds the five menu scenes, registered by scene name in builders. Each builder calls Menu()
 * first, which sets up the two cameras and the HUD root and sets menuCamera, then hangs buttons,
 * labels, sprites and dialogs under that root and hands them to the scene's script component.
 * Dialogs start at world y -1, -5 or -10, below the view, so that only their scripts bring them on
 * screen. GameOver reads Camera.main, so it relies on Menu() having created "Main Camera" first.
 */
using UnityEngine;

// The menu scenes. LevelSelectionScript, GunSelectionScript and GameOverScript slide their dialogs to world y (0, -1, -5, -10),
// so here both cameras stand at the origin and the screen plane at z = 5.54, where a unit is 100 of the 960 x 640 design pixels.
public static partial class Scenes
{
	/// <summary>
	/// Set again by every Menu() call, so MainMenu and GunSelection must read it only after their
	/// own Menu() call, or they hand over the previous scene's camera.
	/// </summary>
	static Camera menuCamera;
	/// <summary>
	/// The order gives the children: GunNames[i] is the sprite under "Gun" + (i + 1), so "m14" sits
	/// under Gun1 and "mk17" under Gun5.
	/// </summary>
	public static readonly string[] GunNames = { "m14", "m200", "sr25", "m107", "mk17" };

	static partial void AddMenuBuilders()
	{
		builders["MainMenu"] = MainMenu;
		builders["MissionSelection"] = MissionSelection;
		builders["LevelSelection"] = LevelSelection;
		builders["GunSelection"] = GunSelection;
		// The key holds a space, so it must match the scene name exactly as it is loaded.
		builders["Game Over"] = GameOver;
	}

	/// <summary>
	/// Both cameras stand at the origin and the HUD root at z 5.54, so a child at local (x, y, 0)
	/// is seen at design pixel (480 + 100x, 320 + 100y) of the 960 x 640 screen.
	/// </summary>
	static Transform Menu()
	{
		menuCamera = Cam("HUDCamera", "HUDCamera", Vector3.zero);
		Cam("Main Camera", "MainCamera", Vector3.zero);
		return Obj("HUD", null, new Vector3(0, 0, 5.54f)).transform;
	}

	static GameObject Btn(string name, Transform parent, float x, float y)
	{
		return Button(name, parent, new Vector3(x, y, 0)).gameObject;
	}

	/// <summary>
	/// Unlike Btn, this returns whatever Clickable builds, not a Button's gameObject.
	/// </summary>
	static GameObject Hit(string name, Transform parent, float x, float y)
	{
		return Clickable(name, parent, new Vector3(x, y, 0));
	}

	// A dialog in front of the screen, off-screen at y until its script slides it in.
	static GameObject Dialog(string name, Transform parent, float y)
	{
		// A local z of -1 puts the dialog at world z 4.54, nearer the cameras than the rest of the
		// HUD at 5.54, so it covers the buttons behind it.
		return Sprite(name, parent, new Vector3(0, y, -1));
	}

	/// <summary>
	/// Returns the same object so that it can be deactivated and assigned in one expression.
	/// </summary>
	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject Label(string name, Transform parent, float x, float y)
	{
		return Text(name, parent, new Vector3(x, y, 0), "").gameObject;
	}

	static void MainMenu()
	{
		Transform hud = Menu();
		MainMenuScript s = Obj("MainMenu", null, Vector3.zero).AddComponent<MainMenuScript>();
		s.HudCamera = menuCamera;
		s.audioSource = Audio(s.gameObject);
		s.playButton = Btn("PlayButton", hud, 0, 0);
		s.moreappsButton = Btn("MoreAppsButton", hud, -3, -2.3f);
		s.feedbackButton = Btn("FeedbackButton", hud, 3, -2.3f);
		s.removeAds = Btn("RemoveAdsButton", hud, -3, 2.3f);
		s.restore = Btn("RestoreButton", hud, 3, 2.3f);
		// At y -10 the dialog and its two child buttons are off-screen together; moving the dialog
		// moves the buttons with it.
		s.exitDialog = Dialog("ExitDialog", hud, -10);
		s.exitDialogYesButton = Btn("YesButton", s.exitDialog.transform, -1, 0);
		s.exitDialogNoButton = Btn("NoButton", s.exitDialog.transform, 1, 0);
	}

	static void MissionSelection()
	{
		Transform hud = Menu();
		for (int i = 1; i <= 3; i++)
			Btn("Mission" + i, hud, 3 * i - 6, 0.5f);
		Btn("BackButton", hud, -4, -2.6f);
		Obj("MissionSelection", null, Vector3.zero).AddComponent<MissionSelectionScript>();
	}

	// Each mission's five level tiles "Tile<level>", with a "Lock" child, under "Mission<m>object" (shown by the script).
	static void LevelSelection()
	{
		Transform hud = Menu();
		LevelSelectionScript s = Obj("LevelSelection", null, Vector3.zero).AddComponent<LevelSelectionScript>();
		s.levelBtnObj = Obj("LevelButtons", hud, new Vector3(0, 1.5f, 0));
		GameObject[] missions = new GameObject[3];
		GameObject[][] tiles = new GameObject[3][];
		for (int m = 0; m < 3; m++)
		{
			// Each mission group starts inactive, so no tile can be clicked until the script
			// activates one.
			missions[m] = Hidden(Obj("Mission" + (m + 1) + "object", s.levelBtnObj.transform, Vector3.zero));
			tiles[m] = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				// For m = 1 and i = 0 the name is "Tile6": tiles are numbered by level across
				// missions. The x of 1.6 * i - 3.2 spaces the five tiles from -3.2 to 3.2.
				tiles[m][i] = Hit("Tile" + (5 * m + i + 1), missions[m].transform, 1.6f * i - 3.2f, 0);
				// A z of -0.1 puts the lock just in front of its tile.
				Sprite("Lock", tiles[m][i].transform, new Vector3(0, 0, -0.1f));
			}
		}
		s.Mission1object = missions[0];
		s.Mission2object = missions[1];
		s.Mission3object = missions[2];
		s.Mission1Levels = tiles[0];
		s.Mission2Levels = tiles[1];
		s.Mission3Levels = tiles[2];
		s.imagesObj = Obj("Images", hud, Vector3.zero);
		Sprite("LevelImage", s.imagesObj.transform, new Vector3(-2.5f, -0.6f, 0));
		s.objective = Label("Objective", hud, 1.5f, -0.6f);
		s.backBtn = Btn("BackButton", hud, -4, -2.6f);
		s.driveBtn = Btn("DriveButton", hud, 4, -2.6f);
		s.lockDialog = Dialog("LockDialog", hud, -5);
		s.lockDialogOkButton = Btn("OkButton", s.lockDialog.transform, 0, -1);
		s.loadingImage = Hidden(Sprite("Loading", hud, Vector3.zero));
	}

	// Guns "Gun1".."Gun5" under "Guns", each with a child named after its weapon; detail bars "Bar1".."Bar3".
	static void GunSelection()
	{
		Transform hud = Menu();
		GunSelectionScript s = Obj("GunSelection", null, Vector3.zero).AddComponent<GunSelectionScript>();
		s.HudCamera = menuCamera;
		s.gunParent = Obj("Guns", hud, new Vector3(0, 0.8f, 0));
		for (int i = 0; i < GunNames.Length; i++)
			Sprite(GunNames[i], Obj("Gun" + (i + 1), s.gunParent.transform, Vector3.zero).transform, Vector3.zero);
		s.details = new GameObject[3];
		for (int i = 0; i < 3; i++)
			s.details[i] = Sprite("Bar" + (i + 1), hud, new Vector3(-1, -1 - 0.4f * i, 0));
		// Placed at the guns' height and 0.1 nearer the camera, so it overlays whichever gun is
		// shown.
		s.lockedImage = Sprite("Locked", hud, new Vector3(0, 0.8f, -0.1f));
		s.leftButton = Btn("LeftButton", hud, -4, 0.8f);
		s.rightButton = Btn("RightButton", hud, 4, 0.8f);
		s.backButton = Hit("BackButton", hud, -4, -2.6f);
		s.selectButton = Hit("SelectButton", hud, 4, -2.6f);
		s.totalEarningTxt = Label("TotalEarning", hud, 3, 2.8f);
		s.loadingImage = Hidden(Sprite("Loading", hud, Vector3.zero));
		s.cashDialog = Dialog("CashDialog", hud, -5);
		s.cashDialogButton = Hit("CashOkButton", s.cashDialog.transform, 0, -1);
		s.unlockDialog = Dialog("UnlockDialog", hud, -10);
		s.unLockedText = Label("UnlockText", s.unlockDialog.transform, 0, 0.5f);
		s.okButton = Btn("OkButton", s.unlockDialog.transform, 0, -1);
	}

	static void GameOver()
	{
		Transform hud = Menu();
		GameOverScript s = Obj("GameOver", null, Vector3.zero).AddComponent<GameOverScript>();
		// Camera.main is the "Main Camera" that Menu() just tagged MainCamera.
		s.camera = Camera.main.gameObject;
		s.effectAudioSource = Audio(s.gameObject);
		Transform panel = Obj("LevelComplete", hud, Vector3.zero).transform;
		s.objective = Label("Objective", panel, 0, 2);
		s.levelTxt = Label("LevelText", panel, 3.5f, 2.6f);
		s.cash = Label("Cash", panel, 1, 1.2f);
		s.totalHeadShotsText = Label("Headshots", panel, 1, 0.6f);
		s.perfectText = Label("Perfect", panel, 1, 0);
		s.totalCash = Label("TotalCash", panel, 1, -0.6f);
		s.levelCompleted = Sprite("LevelCompleted", hud, new Vector3(0, 2.7f, 0));
		s.levelFailed = Sprite("LevelFailed", hud, new Vector3(0, 2.7f, 0));
		s.levelTimeUp = Sprite("LevelTimeUp", hud, new Vector3(0, 2.7f, 0));
		// These three titles share a spot with the three visible ones above, and start inactive.
		s.levelComplete = Hidden(Sprite("LevelCompleteTitle", hud, new Vector3(0, 2.7f, 0)));
		s.crash = Hidden(Sprite("Crash", hud, new Vector3(0, 2.7f, 0)));
		s.timeUp = Hidden(Sprite("TimeUp", hud, new Vector3(0, 2.7f, 0)));
		s.buttons = Obj("Buttons", hud, new Vector3(0, -2.6f, 0));
		s.mainMenuButton = Hit("MainMenuButton", s.buttons.transform, -3.5f, 0);
		s.restartButton = Hit("RestartButton", s.buttons.transform, 0, 0);
		// Both restart buttons sit at the same point.
		s.restartButton2 = Hit("RestartButton2", s.buttons.transform, 0, 0);
		s.nextButton = Hit("NextButton", s.buttons.transform, 3.5f, 0);
		// One hidden sprite is assigned to both fields.
		s.loading = s.loadingImage = Hidden(Sprite("Loading", hud, Vector3.zero));
		s.dialog = Dialog("RateDialog", hud, -5);
		s.dialogYesButton = Hit("YesButton", s.dialog.transform, -1.2f, -0.8f);
		s.dialogNoButton = Hit("NoButton", s.dialog.transform, 0, -0.8f);
		s.cancelButton = Hit("CancelButton", s.dialog.transform, 1.2f, -0.8f);
	}
}
