/*
 * Owns one round. LoadGame zeroes the shared ScoreHandler, spawns the player and obstacle manager,
 * and links the player back to this object. UnloadGame destroys both, and OnDestroy runs it, so
 * removing the handler ends the round.
 */
using UnityEngine;

public class GameplayHandler : MonoBehaviour {

	public GameObject _goPlayer;
	public GameObject _goObstacleManager;

	GameObject mgoPlayer;
	GameObject mgoObstacleManager;

	// Use this for initialization
	void Start () {
		LoadGame ();
	}

	public void LoadGame()
	{
		gameObject.GetComponent<ScoreHandler> ().SetScore (0);

		mgoPlayer = Instantiate (_goPlayer);
		mgoObstacleManager = Instantiate (_goObstacleManager);

		mgoPlayer.GetComponent<Player> ()._goGameplayHandler = gameObject;
	}

	public void UnloadGame()
	{
		if (mgoObstacleManager != null) {
			Destroy (mgoObstacleManager);
			mgoObstacleManager = null;
		}

		if (mgoPlayer != null) {
			Destroy (mgoPlayer);
			mgoPlayer = null;
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.R)){
			UnloadGame();

			LoadGame();
		}
	}

	void OnDestroy()
	{
		UnloadGame ();
	}
}
