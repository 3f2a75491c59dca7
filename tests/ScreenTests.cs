/*
 * Screen tests cover pausing and resuming a run, the pause screen's Escape, background and Menu
 * paths, and the game-over screen's score, best, ads, rating prompt, restart and return to the
 * menu, including the best kept across a rebuild.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests {

	[Fact]
	public void PauseHoldsTheBlocksAndResumesThemAtTheirSpeed()
	{
		Block player = Play.StartRun ().GetComponent<Block> ();
		Play.Drop ("Obstacle(Clone)", player.GetTailColor ());
		Rigidbody2D body = Play.Next ("Obstacle(Clone)").GetComponent<Rigidbody2D> ();
		Play.Run ("wait 20");
		// The click's frame falls once more before the pause.
		float fSpeed = body.velocity.y - 9.81f * body.gravityScale * Time.deltaTime;
		// At gravity scale 0.3 that extra step adds 2.943 times the frame time to the downward
		// speed.
		Assert.Contains ("UnityInteractor: eSHOW_FULL_SCREEN_AD", Play.Run ("click Pause", "tap"));
		float fY = body.transform.position.y;
		Play.Run ("wait 60");
		// While paused the block neither moves nor is removed, over 60 frames.
		Assert.Equal (fY, body.transform.position.y);
		Assert.Equal (1, Play.Count ("Obstacle(Clone)"));
		Assert.NotNull (GameObject.Find ("PauseScreen(Clone)"));

		Play.Run ("wait 10", "tap");
		// Resuming restores the block's speed from before the pause, to four decimals.
		Assert.Equal (fSpeed, body.velocity.y, 4);
		Play.Run ("wait 15");
		Assert.Equal ("1", GameObject.Find ("Score").GetComponent<Text> ().text);
		Assert.True (body.transform.position.y < fY);

		Play.Run ("key Escape");
		Assert.NotNull (GameObject.Find ("PauseScreen(Clone)"));
		// Escape during play opens the pause screen, and after a second Escape and a background
		// event it is still shown.
		Play.Run ("key Escape", "wait 15", "background", "wait 1");
		Assert.NotNull (GameObject.Find ("PauseScreen(Clone)"));
		// Menu from the pause screen removes the player, the obstacle manager and its blocks; Play
		// afterwards goes straight to the HUD.
		Play.Run ("click Menu", "wait 1");
		Assert.NotNull (GameObject.Find ("MainMenu(Clone)"));
		Assert.Null (GameObject.Find ("Player(Clone)"));
		Assert.Null (GameObject.Find ("ObstacleManager(Clone)"));
		Assert.Null (GameObject.Find ("Obstacle(Clone)"));
		Play.Run ("click Play", "wait 1");
		Assert.NotNull (GameObject.Find ("HUDScreen(Clone)"));
	}

	[Fact]
	public void GameOverShowsBestSubmitsAndPromptsRatingEveryFifth()
	{
		Block player = Play.StartRun ().GetComponent<Block> ();
		Play.Drop ("Obstacle(Clone)", player.GetTailColor ());
		Play.Drop ("Obstacle(Clone)", player.GetTailColor () % 9 + 1);
		string strPrinted = Play.Run ("wait 1");
		Assert.Contains ("UnityInteractor: eSUBMIT_SCORE 1 1", strPrinted);
		Assert.Contains ("UnityInteractor: eSHOW_FULL_SCREEN_AD", strPrinted);
		Assert.Equal ("1", GameObject.Find ("Score").GetComponent<Text> ().text);
		Assert.Equal ("BEST: 1", GameObject.Find ("Best").GetComponent<Text> ().text);

		// After a first launch the second game over prompts, then every fifth.
		for (int i = 2; i <= 7; i++) {
			Play.Run ("tap", "wait 2");
			// Each tap on the game-over screen starts a new run with exactly one player and one
			// manager active.
			Assert.Equal (1, Play.Count ("Player(Clone)"));
			Assert.Equal (1, Play.Count ("ObstacleManager(Clone)"));
			player = GameObject.Find ("Player(Clone)").GetComponent<Block> ();
			Play.Drop ("Obstacle(Clone)", player.GetTailColor () % 9 + 1);
			strPrinted = Play.Run ("wait 1");
			// Game overs 2 and 7 show the rating prompt, 3 to 6 a full screen ad instead; no game
			// over in the loop shows both.
			Assert.Equal (i == 2 || i == 7, strPrinted.Contains ("UnityInteractor: eSHOW_RATE_POPUP"));
			Assert.Equal (i != 2 && i != 7, strPrinted.Contains ("UnityInteractor: eSHOW_FULL_SCREEN_AD"));
		}
		Assert.Equal ("0", GameObject.Find ("Score").GetComponent<Text> ().text);
		// The last run scored 0, and the best stays at 1.
		Assert.Equal ("BEST: 1", GameObject.Find ("Best").GetComponent<Text> ().text);

		Play.Run ("click Menu", "wait 2");
		Assert.NotNull (GameObject.Find ("MainMenu(Clone)"));
		Assert.Null (GameObject.Find ("HUDScreen(Clone)"));
		Assert.Null (GameObject.Find ("GameplayHandler(Clone)"));

		// The kept prefs carry the best of 1 into the rebuilt scene, where Escape also passes the
		// instruction.
		Play.Start (true);
		Play.Run ("click Play", "key Escape", "wait 20");
		player = GameObject.Find ("Player(Clone)").GetComponent<Block> ();
		Play.Drop ("Obstacle(Clone)", player.GetTailColor () % 9 + 1);
		Play.Run ("wait 1");
		Assert.Equal ("BEST: 1", GameObject.Find ("Best").GetComponent<Text> ().text);
		// Escape on the game-over screen returns to the menu and removes the gameplay handler.
		Play.Run ("key Escape", "wait 1");
		Assert.NotNull (GameObject.Find ("MainMenu(Clone)"));
		Assert.Null (GameObject.Find ("GameplayHandler(Clone)"));
	}
}
