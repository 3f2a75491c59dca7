using UnityEngine;

/// <summary>
/// Switches screens: the screen on show is removed and a fresh instance of the named screen prefab
/// takes its place, so each screen sets itself up again in Start.
/// </summary>
public class UIHandler : MonoBehaviour {

	public GameObject[] _arrScreens;

	static UIHandler mInstance;
	GameObject mgoScreen;

	// Use this for initialization
	void Start () {
		mInstance = this;

		ShowScreen ("MainMenu");
	}

	public static void ShowScreen(string strName)
	{
		if (mInstance.mgoScreen != null) {
			Destroy (mInstance.mgoScreen);
		}

		foreach (GameObject goScreen in mInstance._arrScreens) {
			if (goScreen.name == strName) {
				mInstance.mgoScreen = Instantiate (goScreen);
			}
		}
	}
}
