/*
 * Runs the main menu: it seeds first-launch preferences, fades the music volume in, toggles sound,
 * opens the leaderboard and sends Play either to the instruction screen or straight into gameplay.
 * The Sound preference holds the sound state; the button handlers write it and SetSound applies it
 * to the sound handler and to which button is visible. Pressing back once sends a quit
 * interaction, and any later press quits the app.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	private float mfVolume;

	private int iQuit;
	public GameObject _goSoundOn;
	public GameObject _goSoundOff;
	void Start ()
	{
		//For First Launch
		if (PlayerPrefs.GetInt ("FirstTime") != 1)
		{
			// GetInt returns 0 for a missing key, so this block runs only while FirstTime has
			// never been set to 1.
			PlayerPrefs.SetInt ("FirstTime", 1);
			PlayerPrefs.SetInt ("Sound", 1);
			PlayerPrefs.SetInt ("RateCount", 3);
		}
		
		mfVolume = SoundHandler.Instance.GetVolume();
        
        UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD, null, null, null);
		UnityInteractor.Send(eInteractionType.eGOOGLE_ANALYTICS, "5", "MainMenu", null);
		SetSound();
	}

	public void OnBtnClicked (GameObject goButton)
	{
		string sItemName = goButton.name;
		Debug.Log ("===Button Clicked Name == " + sItemName);
		
		if (sItemName == "Play")
		{
			SoundHandler.Instance.PlaySelectSound();
			Debug.Log(PlayerPrefs.GetInt("IsLaunch"));
            // IsLaunch is set to 1 at each launch by GameManager and back to 0 by the instruction screen.
            if (PlayerPrefs.GetInt("IsLaunch") == 1) {
				UIHandler.ShowScreen ("Instruction");
			} else {
				UIHandler.ShowScreen ("HUDScreen");
				GameManager lGameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
				lGameManager.LoadGameplayHandler ();
			}
		}
		else if (sItemName == "SoundOn")
		{
            PlayerPrefs.SetInt("Sound", 1);
			SetSound();
		}
		else if (sItemName == "SoundOff")
		{
            PlayerPrefs.SetInt("Sound", 0);
            SetSound();
		}
		else if (sItemName == "LeaderBoard")
		{
            UnityInteractor.Send(eInteractionType.eSHOW_SCORE, null, null, null);
		}
	}

	void SetSound()
	{
		// Only 0 means off; the visible button is the one that flips the current state, so sound
		// off shows SoundOn.
		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			SoundHandler.Instance.PauseBackGroundSound();
			_goSoundOn.SetActive (true);
			_goSoundOff.SetActive (false);
		}
		else
		{
			SoundHandler.Instance.PlayBackGroundSound();
			_goSoundOn.SetActive (false);
			_goSoundOff.SetActive (true);
		}
	}

	/// <summary>
	/// Raises the special functions events.
	/// </summary>
	void LateUpdate ()
	{
		// Raises the volume by 0.01 per frame until it reaches 1, so starting from 0.5 takes about
		// 50 frames.
		if (mfVolume < 1)
		{
			mfVolume += 0.01f;
			SoundHandler.Instance.SetVolume (mfVolume);
		}

		//For Hardware Back Button Support
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (iQuit < 1) {
				// Random.Range with int bounds excludes the maximum, so the third argument is "0"
				// or "1".
				UnityInteractor.Send(eInteractionType.eAPP_QUIT, string.Empty , string.Empty + Random.Range(0,2), null);
			} else {
				Application.Quit ();
			}
			iQuit++;
		}
	}
}
