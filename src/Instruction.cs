/*
 * Shows the instruction screen with blinking hints, then starts gameplay on a tap or the back key.
 * Start hides the banner ad, clears the IsLaunch preference so the main menu skips this screen on
 * later Play presses, starts a blink loop that reschedules itself, and opens taps after 0.1
 * seconds. LateUpdate then calls ContinueGame, which switches to the HUD screen and has
 * GameManager load the gameplay handler.
 */
using UnityEngine;

/// <summary>
/// Class Description: Instruction Screen
/// </summary>
public class Instruction : MonoBehaviour
{
	#region PRIVATE_MEMBER_VARIABLES
	private bool mbMenuClicked;
	private bool mbTapScreen;
	#endregion

	#region GAMEOBJECTS
	public  GameObject            _goLeft;
	public  GameObject            _goRight;
	public  GameObject            _goTapToContinue;
	private GameObject            mgoPlayer;
	private GameObject            mgoGameplayHandler;
	#endregion

	#region UNITY_CALLBACKS
	private void Start ()
	{
		mbMenuClicked = false;
		mbTapScreen   = false;
		mgoPlayer     = GameObject.Find ("Player(Clone)");
		mgoGameplayHandler = GameObject.Find("GameplayHandler(Clone)");

		BlinkObjects ();
		UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD, null, null, null);

		PlayerPrefs.SetInt("IsLaunch", 0);
		// Until this fires, mbTapScreen stays false and mouse releases are ignored; the back key
		// is not gated by it.
		Invoke("AccessAfterDelay", 0.1f);
	}

	void BlinkObjects()
	{
		BlinkAnim(_goLeft);
		BlinkAnim(_goRight);
		BlinkAnim(_goTapToContinue);
		// The period matches BlinkAnim's fade out plus its delayed fade in: 0.8 + 0.8 = 1.6
		// seconds.
		Invoke ("BlinkObjects", 1.6f);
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
	}

	void BlinkAnim(GameObject goObject)
	{
		iTween.FadeTo(goObject, iTween.Hash("alpha", 0, "time", 0.8f, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(goObject, iTween.Hash("alpha", 1, "time", 0.8f, "delay", 0.8f, "easetype", iTween.EaseType.linear));
	}

	void ContinueGame()
	{
		UIHandler.ShowScreen("HUDScreen");

		GameManager lGameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		lGameManager.LoadGameplayHandler ();
	}
	/// <summary>
	/// Raises the special functions events.
	/// </summary>
	public void LateUpdate ()
	{
		if ((Input.GetMouseButtonUp(0)) && mbTapScreen)
		{ 
			SoundHandler.Instance.PlaySelectSound ();
			ContinueGame();
		}

		//For Hardware Back Button Support
		if (Input.GetKeyDown (KeyCode.Escape)) { 
			ContinueGame();
		}
	}
	#endregion
}
