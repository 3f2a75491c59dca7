/*
 * Assembles the game's objects in code and then drives the engine one frame at a time from text
 * commands. Build resets the scene and creates the camera, floor, sound and UI handlers as live
 * objects. The player, obstacle, blast, handler and screen templates go under an inactive Prefabs
 * root, and Build then steps two frames. Main reads lines until input ends or Application._bQuit
 * is set, and Run turns each line into input state plus zero or more Scene.Step calls. Input set
 * before a step lasts only that frame, because Scene clears it at the end of each step. Show
 * prints every active object's path, position and colours, then the music state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds what the editor's scene and prefabs hold, then runs frames on the commands
/// typed on standard input (see README.md).
/// </summary>
public class Program {

	// Index 0 is the player's head; the rest are the colours blocks are given.
	static Color[] marrColors = {
		new Color (1, 1, 1, 1), new Color (0.9f, 0.2f, 0.2f, 1), new Color (0.2f, 0.8f, 0.3f, 1),
		new Color (0.2f, 0.4f, 0.9f, 1), new Color (1, 0.9f, 0.2f, 1), new Color (0.9f, 0.3f, 0.8f, 1),
		new Color (0.2f, 0.9f, 0.9f, 1), new Color (1, 0.6f, 0.1f, 1), new Color (0.5f, 0.2f, 0.7f, 1),
		new Color (0.6f, 0.4f, 0.2f, 1)
	};

	/// <summary>
	/// Inactive root that every template is parented to; Build sets it before any Make* helper that
	/// uses it, so those helpers must run after that point.
	/// </summary>
	static GameObject mgoPrefabs;

	public static void Main(string[] args)
	{
		// The scene must exist before the first command, since every command reads or steps it.
		Build ();

		string strLine;
		// The quit flag is tested before reading, so no further line is read after a quit command;
		// end of input (null) also ends the loop.
		while (!Application._bQuit && (strLine = System.Console.ReadLine ()) != null) {
			Run (strLine);
		}
	}

	/// <summary>
	/// A fresh scene; its first two frames start it and the main menu it shows.
	/// </summary>
	public static void Build()
	{
		// Reset must come first: the GameObject constructor adds each new object to
		// Scene._listObjects, so anything left from an earlier build would otherwise stay in the
		// scene.
		Scene.Reset ();

		// Prefabs sit under an inactive root, so they are neither found nor run.
		mgoPrefabs = new GameObject ("Prefabs");
		mgoPrefabs.SetActive (false);

		// The MainCamera tag is what Camera.main looks for.
		Make ("Main Camera", null, 0, 0).AddComponent<Camera> ().gameObject.tag = "MainCamera";

		// Blast is only a template; the player receives it through _goBlastParticle below.
		GameObject goBlast = Make ("Blast", mgoPrefabs, 0, 0);
		goBlast.AddComponent<ParticleRenderer> ();

		GameObject goPlayer = MakeBlock ("Player", -3.5f);
		Player player = goPlayer.AddComponent<Player> ();
		player._fSpeed = 10;
		// Local offset from the player, so with the player at y -3.5 the tail sits at world y
		// -3.0.
		player._goTailParticle = Make ("TailParticle", goPlayer, 0, 0.5f);
		player._goTailParticle.AddComponent<ParticleRenderer> ();
		player._goBlastParticle = goBlast;

		GameObject goObstacleManager = Make ("ObstacleManager", mgoPrefabs, 0, 0);
		ObstacleManager obstacleManager = goObstacleManager.AddComponent<ObstacleManager> ();
		// The two templates are built alike and differ only in name and tag.
		obstacleManager._goObstacle = MakeObstacle ("Obstacle");
		obstacleManager._goPowerUp = MakeObstacle ("PowerUp");

		GameObject goGameplayHandler = Make ("GameplayHandler", mgoPrefabs, 0, 0);
		goGameplayHandler.AddComponent<ScoreHandler> ();
		GameplayHandler gameplayHandler = goGameplayHandler.AddComponent<GameplayHandler> ();
		gameplayHandler._goPlayer = goPlayer;
		gameplayHandler._goObstacleManager = goObstacleManager;

		Make ("GameManager", null, 0, 0).AddComponent<GameManager> ()._goGameplayHandler = goGameplayHandler;

		GameObject goSound = Make ("SoundHandler", null, 0, 0);
		goSound.AddComponent<AudioSource> ().volume = 0;
		SoundHandler soundHandler = goSound.AddComponent<SoundHandler> ();
		// Clips are empty placeholders known only by name, which is what Show prints for the
		// music.
		soundHandler._AudGameBGM = new AudioClip ("GameBGM");
		soundHandler._AudCollect = new AudioClip ("Collect");
		soundHandler._AudSelect = new AudioClip ("Select");
		soundHandler._AudBlast = new AudioClip ("Blast");

		// UIHandler picks screens by name, so this order does not matter; each entry is a template
		// under the inactive root.
		Make ("UIHandler", null, 0, 0).AddComponent<UIHandler> ()._arrScreens = new GameObject[] {
			MakeMainMenu (), MakeInstruction (), MakeHUDScreen (), MakePauseScreen (), MakeGameOver ()
		};

		// A 20 by 1 box at y -6 spans x -10 to 10 and y -6.5 to -5.5, below the player's start at
		// -3.5.
		Make ("Floor", null, 0, -6).AddComponent<Collider2D> ().size = new Vector2 (20, 1);

		// Two frames are needed because UIHandler.Start makes the MainMenu clone during frame one,
		// after that frame's list of behaviours was gathered, so the clone's own Start only runs
		// in frame two.
		Frames (2);
	}

	public static void Run(string strLine)
	{
		// Runs of spaces are collapsed; an empty or blank line yields no words and falls to the
		// default case.
		string[] arrWords = strLine.Split (' ', System.StringSplitOptions.RemoveEmptyEntries);

		switch (arrWords.Length == 0 ? "" : arrWords [0]) {
		case "wait":
			// "wait N" steps N frames with no input; a missing or non-numeric N throws.
			Frames (int.Parse (arrWords [1]));
			break;
		case "click":
			Click (arrWords [1]);
			break;
		case "tap":
			// A mouse release for one frame with no touches, unlike "touch", which also supplies a
			// finger.
			Input._bMouseUp = true;
			Frames (1);
			break;
		case "touch":
			// Takes x, y and a frame count, in that order; see Hold for the phases.
			Hold (float.Parse (arrWords [1]), float.Parse (arrWords [2]), int.Parse (arrWords [3]));
			break;
		case "key":
			// The name must match a KeyCode member exactly; the key counts as pressed for that
			// single frame.
			Input._keyDown = System.Enum.Parse<KeyCode> (arrWords [1]);
			Frames (1);
			break;
		case "background":
			// No frame is stepped; only OnApplicationPause is sent to the active behaviours.
			Scene.ApplicationPause (true);
			break;
		case "foreground":
			Scene.ApplicationPause (false);
			break;
		case "show":
			Show ();
			break;
		case "quit":
			// Only sets the flag; no frame runs, and Main stops before reading another line.
			Application.Quit ();
			break;
		default:
			System.Console.WriteLine ("Unknown command: " + strLine);
			break;
		}
	}

	/// <summary>
	/// A count of zero or less runs no frame.
	/// </summary>
	static void Frames(int iCount)
	{
		for (int i = 0; i < iCount; i++) {
			Scene.Step ();
		}
	}

	/// <summary>
	/// Presses the active button of that name; the press is also a mouse release that frame.
	/// </summary>
	static void Click(string strName)
	{
		// The first match in creation order wins; inactive objects are skipped, so buttons in the
		// templates under the Prefabs root are never pressed.
		foreach (GameObject go in Scene._listObjects) {
			if (go.name == strName && go.activeInHierarchy && go.GetComponent<Button> () != null) {
				// Scene.Step invokes the button's method after Update and clears both fields once
				// the frame ends.
				Input._goClicked = go;
				Input._bMouseUp = true;
				Frames (1);
				return;
			}
		}
		// No frame is stepped when nothing matches.
		System.Console.WriteLine ("No active button " + strName);
	}

	/// <summary>
	/// One finger held at screen pixel x, y (from the bottom left) for the frames given, then lifted
	/// in one more frame.
	/// </summary>
	static void Hold(float fX, float fY, int iFrames)
	{
		// Runs iFrames + 1 frames: "touch 360 640 2" gives Began, Stationary, Ended. With 0 it is
		// a single frame whose phase is Began and which also has the mouse release.
		for (int i = 0; i <= iFrames; i++) {
			TouchPhase phase = i == 0 ? TouchPhase.Began : i < iFrames ? TouchPhase.Stationary : TouchPhase.Ended;
			Input.touches = new Touch[] { new Touch { phase = phase, position = new Vector2 (fX, fY) } };
			// The mouse release comes only with the last, lifting frame.
			Input._bMouseUp = i == iFrames;
			Frames (1);
		}
	}

	static void Show()
	{
		// Inactive objects, including every template, are left out of the listing.
		foreach (GameObject go in Scene._listObjects) {
			if (!go.activeInHierarchy) {
				continue;
			}
			string strLine = go.name;
			// Parents are prepended, giving paths such as "MainMenu(Clone)/Play".
			for (Transform parent = go.transform.parent; parent != null; parent = parent.parent) {
				strLine = parent.name + "/" + strLine;
			}
			// World positions, rounded to two decimals.
			strLine += " at (" + go.transform.position.x.ToString ("0.00") + ", " + go.transform.position.y.ToString ("0.00") + ")";
			if (go.GetComponent<SpriteRenderer> () != null) {
				strLine += " colour " + ColorText (go.GetComponent<SpriteRenderer> ().color);
			}
			if (go.GetComponent<Text> () != null) {
				strLine += " text \"" + go.GetComponent<Text> ().text + "\" colour " + ColorText (go.GetComponent<Text> ().color);
			}
			System.Console.WriteLine (strLine);
		}

		// Reads the live SoundHandler object that Build creates at the root.
		AudioSource music = GameObject.Find ("SoundHandler").GetComponent<AudioSource> ();
		System.Console.WriteLine ("Music " + (music.clip != null ? music.clip.name : "none") + " volume " + music.volume.ToString ("0.00") + (music.isPlaying ? " playing" : " not playing"));
	}

	static string ColorText(Color color)
	{
		return "(" + color.r.ToString ("0.00") + ", " + color.g.ToString ("0.00") + ", " + color.b.ToString ("0.00") + ", " + color.a.ToString ("0.00") + ")";
	}

	static GameObject MakeMainMenu()
	{
		GameObject goScreen = Make ("MainMenu", mgoPrefabs, 0, 0);
		MainMenu mainMenu = goScreen.AddComponent<MainMenu> ();
		GameObject goPlay = MakeButton ("Play", mainMenu, 0, -1);
		mainMenu._goSoundOn = MakeButton ("SoundOn", mainMenu, -1.5f, -4);
		// SoundOn and SoundOff are placed on the same spot.
		mainMenu._goSoundOff = MakeButton ("SoundOff", mainMenu, -1.5f, -4);
		MakeButton ("LeaderBoard", mainMenu, 1.5f, -4);

		GameObject goFigure = Make ("PlayerMenu", goScreen, 0, 1.5f);
		// The menu figure takes only the colour table, with no head sprites of its own.
		goFigure.AddComponent<Block> ()._arrColors = marrColors;
		PlayerMenu playerMenu = goFigure.AddComponent<PlayerMenu> ();
		playerMenu._goPlay = goPlay;
		playerMenu._goTail = MakeSprite ("Tail", goFigure, 0, -0.3f);
		return goScreen;
	}

	static GameObject MakeInstruction()
	{
		GameObject goScreen = Make ("Instruction", mgoPrefabs, 0, 0);
		Instruction instruction = goScreen.AddComponent<Instruction> ();
		instruction._goLeft = MakeSprite ("Left", goScreen, -1.5f, 0);
		instruction._goRight = MakeSprite ("Right", goScreen, 1.5f, 0);
		instruction._goTapToContinue = MakeText ("TapToContinue", goScreen, "TAP TO CONTINUE", 0, -2);
		return goScreen;
	}

	static GameObject MakeHUDScreen()
	{
		GameObject goScreen = Make ("HUDScreen", mgoPrefabs, 0, 0);
		HUDScreen hudScreen = goScreen.AddComponent<HUDScreen> ();
		hudScreen._goScoreText = MakeText ("Score", goScreen, "0", 0, 4);
		MakeButton ("Pause", hudScreen, 2, 4.5f);
		return goScreen;
	}

	static GameObject MakePauseScreen()
	{
		GameObject goScreen = Make ("PauseScreen", mgoPrefabs, 0, 0);
		PauseScreen pauseScreen = goScreen.AddComponent<PauseScreen> ();
		pauseScreen._goTapToContinue = MakeText ("TapToContinue", goScreen, "TAP TO CONTINUE", 0, -2);
		MakeButton ("Menu", pauseScreen, 0, -4);
		return goScreen;
	}

	static GameObject MakeGameOver()
	{
		GameObject goScreen = Make ("GameOver", mgoPrefabs, 0, 0);
		GameOver gameOver = goScreen.AddComponent<GameOver> ();
		gameOver._goScoreText = MakeText ("Score", goScreen, "0", 0, 2);
		gameOver._goBestScoreText = MakeText ("Best", goScreen, "BEST: 0", 0, 1);
		gameOver._goTapToContinue = MakeText ("TapToContinue", goScreen, "TAP TO CONTINUE", 0, -2);
		MakeButton ("Menu", gameOver, 0, -4);
		return goScreen;
	}

	/// <summary>
	/// A falling block prefab: Obstacle, Block, a body and a collider, tagged with its name.
	/// </summary>
	static GameObject MakeObstacle(string strName)
	{
		// MakeBlock parents the result under the Prefabs root, so this is a template too.
		GameObject goObstacle = MakeBlock (strName, 0);
		goObstacle.tag = strName;
		goObstacle.AddComponent<Obstacle> ();
		// The body makes each Scene frame pull the object down while it is active and not
		// kinematic.
		goObstacle.AddComponent<Rigidbody2D> ();
		return goObstacle;
	}

	static GameObject MakeBlock(string strName, float fY)
	{
		GameObject goBlock = Make (strName, mgoPrefabs, 0, fY);
		goBlock.AddComponent<Collider2D> ();
		Block block = goBlock.AddComponent<Block> ();
		block._arrColors = marrColors;
		// Head and HeadDown share a spot 0.25 below the origin; Tail is 0.25 above it.
		block._goHead = MakeSprite ("Head", goBlock, 0, -0.25f);
		block._goHeadDown = MakeSprite ("HeadDown", goBlock, 0, -0.25f);
		block._goTail = MakeSprite ("Tail", goBlock, 0, 0.25f);
		return goBlock;
	}

	static GameObject MakeButton(string strName, MonoBehaviour screen, float fX, float fY)
	{
		// The button is a sprite child of the screen's object, and its target is the screen's own
		// component.
		Button button = MakeSprite (strName, screen.gameObject, fX, fY).AddComponent<Button> ();
		button.target = screen;
		// Scene.Step looks this method up by name on the target and passes the button's
		// GameObject; a target lacking it ignores the press.
		button.method = "OnBtnClicked";
		return button.gameObject;
	}

	static GameObject MakeText(string strName, GameObject goParent, string strText, float fX, float fY)
	{
		GameObject goText = Make (strName, goParent, fX, fY);
		goText.AddComponent<Text> ().text = strText;
		return goText;
	}

	static GameObject MakeSprite(string strName, GameObject goParent, float fX, float fY)
	{
		GameObject goSprite = Make (strName, goParent, fX, fY);
		goSprite.AddComponent<SpriteRenderer> ();
		return goSprite;
	}

	/// <summary>
	/// The parent is set before localPosition, so fX and fY are offsets from the parent rather than
	/// world coordinates.
	/// </summary>
	static GameObject Make(string strName, GameObject goParent, float fX, float fY)
	{
		GameObject go = new GameObject (strName);
		if (goParent != null) {
			go.transform.parent = goParent.transform;
		}
		// z is always 0.
		go.transform.localPosition = new Vector3 (fX, fY, 0);
		return go;
	}
}
