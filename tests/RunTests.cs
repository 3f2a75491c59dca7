/*
 * Run tests follow a game from the instruction screen to game over: the instruction's taps, block
 * falling speed, moving the player by touch, scoring on a matching head, the power-up and
 * restarting with R. Most start from Play.StartRun and bring blocks onto the player with
 * Play.Drop, which gives each a chosen head colour.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests {

	[Fact]
	public void FirstPlayShowsInstructionThatTakesALateTapOrBack()
	{
		Play.Start ();
		// The tap right after clicking Play leaves the instruction up; only the tap after ten
		// frames closes it, with exactly one Select sound.
		Assert.Contains ("UnityInteractor: eHIDE_BANNER_AD", Play.Run ("click Play", "tap"));
		Assert.NotNull (GameObject.Find ("Instruction(Clone)"));
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (Play.Run ("wait 10", "tap"), "play once Select"));
		Assert.Null (GameObject.Find ("Instruction(Clone)"));
		string strPrinted = Play.Run ("wait 20");
		Assert.Contains ("UnityInteractor: eSHOW_BANNER_BOTTOM_AD", strPrinted);
		Assert.Contains ("UnityInteractor: eGOOGLE_ANALYTICS 5 GamePlay", strPrinted);
		Assert.Equal ("0", GameObject.Find ("Score").GetComponent<Text> ().text);
		Assert.NotNull (GameObject.Find ("GameplayHandler(Clone)"));
		Assert.NotNull (GameObject.Find ("Player(Clone)"));
		Assert.NotNull (GameObject.Find ("ObstacleManager(Clone)"));

		Play.Start (true);
		Play.Run ("click Play", "wait 1");
		// With the prefs kept, Escape also gets past the instruction to the HUD, without playing
		// Select.
		Assert.DoesNotContain ("play once Select", Play.Run ("key Escape", "wait 1"));
		Assert.NotNull (GameObject.Find ("HUDScreen(Clone)"));
	}

	[Fact]
	public void BlocksFallFasterAsScoreGrowsAndFingerMovesPlayer()
	{
		GameObject goPlayer = Play.StartRun ();
		Play.Run ("wait 30");
		Transform block = GameObject.Find ("Obstacle(Clone)").transform;
		float fY = block.position.y;
		Assert.InRange (fY, 7.5f, 8);
		Play.Run ("wait 10");
		Assert.True (block.position.y < fY);
		// At score 0 the gravity scale is 0.3, against 0.6 at score 30 further down.
		Assert.Equal (0.3f, block.GetComponent<Rigidbody2D> ().gravityScale, 3);

		block.position = new Vector3 (2.2f, -5, 0);
		Play.Run ("wait 10");
		// A block moved below the player is gone within ten frames; the block counts as false once
		// destroyed.
		Assert.False (block);

		Play.Run ("touch 100 600 30");
		Assert.InRange (goPlayer.transform.position.x, -2.25f, -2.1f);
		Play.Run ("touch 620 600 60");
		Assert.InRange (goPlayer.transform.position.x, 2.1f, 2.25f);
		// A touch at height 1200 leaves the player where the last touch put it, and with no touch
		// for 60 frames it comes back to the middle.
		Play.Run ("touch 100 1200 30");
		Assert.InRange (goPlayer.transform.position.x, 2.1f, 2.25f);
		Play.Quiet (60);
		Assert.InRange (goPlayer.transform.position.x, -0.01f, 0.01f);

		GameObject.Find ("GameplayHandler(Clone)").GetComponent<ScoreHandler> ().SetScore (30);
		Assert.Equal (0.6f, Play.Drop ("Obstacle(Clone)", 1).GetComponent<Rigidbody2D> ().gravityScale, 3);
	}

	[Fact]
	public void MatchingHeadScoresAndGivesItsTailWrongHeadEndsTheRun()
	{
		Block player = Play.StartRun ().GetComponent<Block> ();
		Block block = Play.Drop ("Obstacle(Clone)", player.GetTailColor ());
		Assert.False (block);
		Assert.Equal (block.GetTailColor (), player.GetTailColor ());
		Assert.Equal ("1", GameObject.Find ("Score").GetComponent<Text> ().text);
		Assert.Contains ("AudioSource: play once Collect", Play.Printed ());
		Play.Drop ("Obstacle(Clone)", player.GetTailColor ());
		Assert.Equal ("2", GameObject.Find ("Score").GetComponent<Text> ().text);

		// For any non-negative tail colour t, t % 9 + 1 differs from t (9 gives 1, 4 gives 5), so
		// this head never matches.
		Play.Drop ("Obstacle(Clone)", player.GetTailColor () % 9 + 1);
		Assert.Contains ("AudioSource: play once Blast", Play.Printed ());
		Assert.Null (GameObject.Find ("Player(Clone)"));
		Assert.Null (GameObject.Find ("ObstacleManager(Clone)"));
		Assert.NotNull (GameObject.Find ("GameOver(Clone)"));
	}

	[Fact]
	public void PowerUpAboveFifteenBlinksAndMakesEveryColourSafeForSixSeconds()
	{
		Block player = Play.StartRun ().GetComponent<Block> ();
		ScoreHandler score = GameObject.Find ("GameplayHandler(Clone)").GetComponent<ScoreHandler> ();
		score.SetScore (15);
		for (int i = 0; i < 1200; i++) {
			Play.Quiet (1);
			Assert.Null (GameObject.Find ("PowerUp(Clone)"));
		}

		// At 15 no power-up fell in 1200 frames; at 16 one falls, and its head's alpha changes
		// within six frames.
		score.SetScore (16);
		SpriteRenderer head = Play.Next ("PowerUp(Clone)").GetComponent<Block> ()._goHead.GetComponent<SpriteRenderer> ();
		float fAlpha = head.color.a;
		Play.Run ("wait 6");
		Assert.NotEqual (fAlpha, head.color.a);

		Play.Drop ("PowerUp(Clone)", 0);
		Play.Drop ("Obstacle(Clone)", player.GetTailColor () % 9 + 1);
		// From 16 the score reaches 18 and the run goes on, so the mismatch was harmless while the
		// power-up lasted.
		Assert.Equal (18, score.GetScore ());
		Color color = player._goHead.GetComponent<SpriteRenderer> ().color;
		Play.Run ("wait 6");
		Assert.NotEqual (color, player._goHead.GetComponent<SpriteRenderer> ().color);

		// After 360 more quiet frames the same kind of mismatch ends the run, so the effect has
		// worn off.
		Play.Quiet (360);
		Play.Drop ("Obstacle(Clone)", player.GetTailColor () % 9 + 1);
		Assert.NotNull (GameObject.Find ("GameOver(Clone)"));
	}

	[Fact]
	public void RStartsANewRun()
	{
		Block player = Play.StartRun ().GetComponent<Block> ();
		Play.Drop ("Obstacle(Clone)", player.GetTailColor ());
		Play.Run ("key R", "wait 2");
		Assert.Equal (0, GameObject.Find ("GameplayHandler(Clone)").GetComponent<ScoreHandler> ().GetScore ());
		// Counting active objects by name checks that R leaves exactly one player and one obstacle
		// manager, not old ones beside new.
		Assert.Equal (1, Play.Count ("Player(Clone)"));
		Assert.Equal (1, Play.Count ("ObstacleManager(Clone)"));
	}
}
