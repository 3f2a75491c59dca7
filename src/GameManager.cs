using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public GameObject _goGameplayHandler;
	GameObject mgoGameplayHandler;

	// Use this for initialization
	void Start () {
		// Caps the frame rate at 60.
		Application.targetFrameRate = 60;

		// Each launch shows the instruction screen on the first Play.
		PlayerPrefs.SetInt ("IsLaunch", 1);
	}

	public void LoadGameplayHandler()
	{
		// Keeps the instance so UnloadGameplayHandler can destroy it later.
		mgoGameplayHandler = Instantiate (_goGameplayHandler);
	}

	public void UnloadGameplayHandler()
	{
		if (mgoGameplayHandler != null) {
			Destroy (mgoGameplayHandler);
			mgoGameplayHandler = null;
		}
	}
}
