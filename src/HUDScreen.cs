/*
 * In-game HUD. After a short delay it finds the player clone, registers itself so score changes
 * reach the text, and pulls the current score. Pause, Escape and the app being paused all show the
 * pause screen and pause the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HUDScreen : MonoBehaviour {

	public GameObject _goScoreText;

	GameObject mgoPlayer;

	// Use this for initialization
	void Start () {
		UnityInteractor.Send (eInteractionType.eGOOGLE_ANALYTICS, "5", "GamePlay");

		// The 0.1 s wait lets the name lookup run after a reload, once the previous player clone
		// is gone and the new one exists.
		Invoke ("AccessAfterDelay", 0.1f);
	}

	void AccessAfterDelay()
	{

		mgoPlayer = GameObject.Find ("Player(Clone)");

		if (mgoPlayer != null) {
						mgoPlayer.GetComponent<Player> ()._goHUDScreen = gameObject;
		
						mgoPlayer.GetComponent<Player> ().SetInitialScore ();
				} else {
						// With no player clone the round has already ended, so the game-over
						// screen is shown instead.
						UIHandler.ShowScreen ("GameOver");
				}

		UnityInteractor.Send (eInteractionType.eSHOW_BANNER_BOTTOM_AD);
	}

	public void OnBtnClicked(GameObject goButton)
	{
		string strName = goButton.name;
		
		Debug.Log("===Button Clicked Name == "+strName);
		
		if (strName == "Pause") {
			SoundHandler.Instance.PlaySelectSound();
			
			if(mgoPlayer!=null)
			{
				UIHandler.ShowScreen("PauseScreen");

				mgoPlayer.GetComponent<Player>().SetPause(true);
			}
		}
	}

	public void SetScore(int iScore)
	{

		_goScoreText.GetComponent<Text>().text =  "" + iScore;

		StartCoroutine (BlinkScore ());
	}

	IEnumerator BlinkScore()
	{
		_goScoreText.GetComponent<Text>().color = new Color(1,1,1,1);
		
		// Each new score flashes fully opaque for 0.5 s before settling back to 20% alpha.
		yield return new WaitForSeconds(0.5f);
		
		_goScoreText.GetComponent<Text>().color = new Color(1,1,1,0.2f);
	}
	
	void OnApplicationPause(bool val)
	{
		if (val) {
			UIHandler.ShowScreen("PauseScreen");
			
			if (mgoPlayer != null) {
				mgoPlayer.GetComponent<Player> ().SetPause (true);
			}
		}
	}

	// Update is called once per frame
	void LateUpdate () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			UIHandler.ShowScreen("PauseScreen");
			
			if (mgoPlayer != null) {
				mgoPlayer.GetComponent<Player> ().SetPause (true);
			}
		}
	}
}
