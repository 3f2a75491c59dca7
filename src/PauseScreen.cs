/*
 * Runs the pause overlay: Start shows a full-screen ad, begins a self-repeating blink of the tap
 * prompt and opens taps after 0.1 seconds. A tap or the back key resumes play by unpausing the
 * player, if one was found, and returning to the HUD. The Menu button instead goes to the main
 * menu and destroys the gameplay handler.
 */
using UnityEngine;

/// <summary>
/// Class Description: Pause Screen 
/// </summary>
public class PauseScreen : MonoBehaviour
{
	#region PRIVATE_MEMBER_VARIABLES
	private bool 	mbMenuClicked;
	private bool   	mbTapScreen;
	#endregion

	#region GAMEOBJECTS
	public  GameObject            _goTapToContinue;
	private GameObject            mgoPlayer;
	private GameObject            mgoGameplayHandler;
	#endregion
	#region UNITY_CALLBACKS
	private void Start ()
	{
		mbTapScreen   = false;
		mbMenuClicked = false;
		mgoPlayer     = GameObject.Find ("Player(Clone)");
		mgoGameplayHandler = GameObject.Find("GameplayHandler(Clone)");
		BlinkAnim ();
		
        UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD, null, null, null);
        Invoke ("AccessAfterDelay", 0.1f);
    }

	void AccessAfterDelay()
	{
		mbTapScreen = true;
	}
	
	/// <summary>
	/// Raises the button clicked event.
	/// </summary>
	/// <param name="goButton">Go button.</param>
	public void OnBtnClicked(GameObject goButton)
	{
		string sItemName = goButton.name;
		Debug.Log ("===Button Clicked Name == " + sItemName);
		if (sItemName == "Menu")
		{
			SoundHandler.Instance.PlaySelectSound ();
			// Keeps LateUpdate from resuming on any later mouse release.
			mbMenuClicked = true;
            UIHandler.ShowScreen ("MainMenu");
			Destroy (mgoGameplayHandler);
		}
	}

	void BlinkAnim()
	{
		iTween.FadeTo(_goTapToContinue, iTween.Hash("alpha", 0, "time", 0.8f, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(_goTapToContinue, iTween.Hash("alpha", 1, "time", 0.8f, "delay", 0.8f, "easetype", iTween.EaseType.linear));
		Invoke ("BlinkAnim", 1.6f);
	}

	void ContinueGame()
	{
		// Unity's object test is false when the find returned null or the player has since been
		// destroyed.
		if (mgoPlayer)
		{
			mgoPlayer.GetComponent<Player> ().SetPause (false);
		}
        UIHandler.ShowScreen ("HUDScreen");	
	}

	/// <summary>
	/// Raises the special functions events.
	/// </summary>
	public void LateUpdate ()
	{
		if ((Input.GetMouseButtonUp(0)) && 
		    (!mbMenuClicked) && mbTapScreen)
		{
			SoundHandler.Instance.PlaySelectSound ();
            ContinueGame();
		}

		//For Hardware Back Button Support
		if (Input.GetKeyDown (KeyCode.Escape)) { 
			// Unlike the tap path, this ignores both mbMenuClicked and mbTapScreen.
			ContinueGame();
		}
	}
	#endregion
}
