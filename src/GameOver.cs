/*
 * Game-over screen. On start it reads the score from the live gameplay handler clone, records and
 * shows the best score, and starts a looping fade on the continue prompt. It also counts game
 * overs to choose between a rate popup and a full-screen ad. A tap restarts play in the same
 * handler, while Menu or Escape returns to the main menu and destroys the handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class GameOver : MonoBehaviour {

	public GameObject _goScoreText;
	public GameObject _goBestScoreText;
	public GameObject _goTapToContinue;

	bool mbMenuClicked;

	GameObject mgoGameplayHandler;

	void Start()
	{
		mbMenuClicked = false;

		mgoGameplayHandler = GameObject.Find ("GameplayHandler(Clone)");

		SetScore (mgoGameplayHandler.GetComponent<ScoreHandler> ().GetScore ());

		BlinkAnim ();

		UnityInteractor.Send (eInteractionType.eGOOGLE_ANALYTICS, "5", "GameOver");

		PlayerPrefs.SetInt ("RateCount", PlayerPrefs.GetInt ("RateCount") + 1);

		// Every fifth game over shows the rate popup and resets the count; counts 1 to 4 show an
		// ad instead.
		if (PlayerPrefs.GetInt ("RateCount") >= 5) {
			PlayerPrefs.SetInt ("RateCount", 0);
			
			UnityInteractor.Send (eInteractionType.eSHOW_RATE_POPUP);
		} else {
			UnityInteractor.Send (eInteractionType.eSHOW_FULL_SCREEN_AD);
		}

	}

	public void OnBtnClicked(GameObject goButton)
	{
		string strName = goButton.name;
		
		Debug.Log("===Button Clicked Name == "+strName);
		
		if (strName == "Menu") {
			SoundHandler.Instance.PlaySelectSound();
			
			mbMenuClicked = true;
			
			UIHandler.ShowScreen ("MainMenu");

			Destroy(mgoGameplayHandler);
		}		
	}

	public void SetScore(int iScore)
	{
		if (PlayerPrefs.GetInt ("HighScore") < iScore) {
			PlayerPrefs.SetInt("HighScore", iScore);
		}

		_goBestScoreText.GetComponent<Text> ().text = "BEST: " + PlayerPrefs.GetInt ("HighScore");

		_goScoreText.GetComponent<Text> ().text =  "" + iScore;

		UnityInteractor.Send (eInteractionType.eSUBMIT_SCORE, "1", iScore.ToString ());

	}


	void ContinueGame()
	{
		UIHandler.ShowScreen("HUDScreen");
		
		// Unloading first clears the old player and obstacles; LoadGame then resets the score to 0
		// and spawns fresh ones.
		mgoGameplayHandler.GetComponent<GameplayHandler> ().UnloadGame ();
		mgoGameplayHandler.GetComponent<GameplayHandler> ().LoadGame ();
	}

	void BlinkAnim()
	{
		iTween.FadeTo(_goTapToContinue,iTween.Hash("alpha", 0, "time", 0.8f, "easetype", iTween.EaseType.linear));

		iTween.FadeTo(_goTapToContinue,iTween.Hash("alpha", 1, "time", 0.8f, "delay", 0.8f, "easetype",iTween.EaseType.linear));

		// The prompt fades out over 0.8 s, then back in over 0.8 s after a 0.8 s delay, so
		// re-invoking at 1.6 s loops the blink.
		Invoke ("BlinkAnim", 1.6f);
	}


	// Update is called once per frame
	public void LateUpdate () {
		// The flag stops the same release that pressed Menu from also restarting the game.
		if (Input.GetMouseButtonUp (0) && !mbMenuClicked) {
			SoundHandler.Instance.PlaySelectSound();

			ContinueGame();
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			mbMenuClicked = true;
			
			UIHandler.ShowScreen ("MainMenu");

			Destroy(mgoGameplayHandler);
		}

	}
}
