/*
 * Spawns obstacles on a timer that shortens as the score rises. Each one is placed at a random x
 * within a width scaled to the screen, and colored so its head sometimes matches the player's
 * tail. Each is parented here, so PauseObstacles can walk the children to freeze and resume them,
 * and destroying this object takes them along.
 */
using UnityEngine;

public class ObstacleManager : MonoBehaviour {

	Vector2 mvObstaclePos;
	public GameObject _goObstacle;
	public GameObject _goPowerUp;

	float mfTime;
	float mfTimeGap;
	GameObject mgoPlayer;
	GameObject mgoGameplayHandler;

	int iMaxColor;
	bool mbPause;

	float mfMaxXpos;
	float mfDefaultRatio;
	float mfCurrentScreenRatio;
	float mfResolutionFactor;
	
	Vector3 mvObjPos;
	Vector3 mvObjScale;

	// Use this for initialization
	void Start () {
		mfDefaultRatio = 0.75f;
		mfCurrentScreenRatio = (float)Screen.width/Screen.height;
		// Example: a 1080x1920 screen gives 0.5625 / 0.75 = 0.75, so the spawn range is ±2.25 and
		// obstacles are scaled to 75%.
		mfResolutionFactor = mfCurrentScreenRatio/mfDefaultRatio;
		
		mfMaxXpos = 3f * mfResolutionFactor;

		mgoGameplayHandler = GameObject.Find ("GameplayHandler(Clone)");

		// cache
		iMaxColor = _goObstacle.GetComponent<Block> ()._arrColors.Length;

		mbPause = false;

		mgoPlayer = GameObject.Find ("Player(Clone)");

		mfTimeGap = 0.8f;

		mvObstaclePos = new Vector2 (0, 8);
	}
	
	// Update is called once per frame
	void Update () {
		if (mbPause) {
			return;
		}

		mfTime += Time.deltaTime;

		if (mfTime > mfTimeGap) {
			mfTime = 0;

			GenerateObstacle();
		}
	}

	void GenerateObstacle()
	{
		int iHeadColor = 1;
		int iTailColor = 1;

		// Score 30 gives 0.3, so gravity is 0.6 and the gap 0.5 s; from score 60 on, the cap gives
		// gravity 0.9 and a 0.2 s gap.
		float gameFactor = mgoGameplayHandler.GetComponent<ScoreHandler> ().GetScore () * 0.01f;
		if (gameFactor > 0.6f) {
			gameFactor = 0.6f;		
		}

		bool bPowerUp = false;

		GameObject goObstacle = null;
		if (gameFactor > 0.15f) {
			// Power-ups appear only above score 15, on a one-in-ten roll, and not while the
			// player's power-up is active.
			if (Random.Range (0, 10) == 5 && mgoPlayer.GetComponent<Player>().GetPowerUp() != 1) {
				bPowerUp = true;
				goObstacle = Instantiate (_goPowerUp);
				goObstacle.GetComponent<Obstacle>().SetPowerUp();
			} else {
				goObstacle = Instantiate (_goObstacle);
			}
		} else {

			goObstacle = Instantiate (_goObstacle);
		}

		mvObstaclePos.x = Random.Range(0, mfMaxXpos);
		
		// Range(1, 3) yields 1 or 2, so half the spawns land on the left.
		if (Random.Range(1, 3)==1) {
			mvObstaclePos.x *= -1;	
		}
		
		goObstacle.transform.position = mvObstaclePos;

		mvObjPos = goObstacle.transform.position;
		
		mvObjScale = goObstacle.transform.localScale;
		
		mvObjScale.x *= mfResolutionFactor;
		mvObjScale.y *= mfResolutionFactor;
		
		goObstacle.transform.localScale = mvObjScale;

		goObstacle.transform.parent = gameObject.transform;
	
		// One spawn in three copies the player's tail color to the head so it can be absorbed;
		// power-ups skip head coloring and keep iHeadColor at 1.
		if (Random.Range (0, 3) == 1 && mgoPlayer!=null && !bPowerUp) {
			iHeadColor = mgoPlayer.GetComponent<Block> ().GetTailColor ();	
			
			goObstacle.GetComponent<Block> ().SetHeadColor (mgoPlayer.GetComponent<Block> ().GetTailColor());
		} else if (!bPowerUp) {

			iHeadColor = Random.Range (1, iMaxColor);

			goObstacle.GetComponent<Block> ().SetHeadColor (iHeadColor);
		}

		// Integer Range excludes iMaxColor, so tails use indices 1 to Length-1 and never equal the
		// head.
		do {
			iTailColor = Random.Range (1, iMaxColor);
		}while (iTailColor == iHeadColor);
		
		goObstacle.GetComponent<Block> ().SetTailColor (iTailColor);	

		goObstacle.GetComponent<Rigidbody2D> ().gravityScale = 0.3f+gameFactor;

		mfTimeGap = 0.8f - gameFactor;
	}

	public void PauseObstacles(bool val)
	{
		mbPause = val;

		foreach (Transform trObstacle in transform) {

			// Velocity is saved before the body turns kinematic and restored only after it is
			// dynamic again.
			if(val){
				trObstacle.gameObject.GetComponent<Obstacle>().StorePrevVelocity();
				trObstacle.GetComponent<Rigidbody2D>().isKinematic = val;
			}else{
				trObstacle.GetComponent<Rigidbody2D>().isKinematic = val;
				trObstacle.gameObject.GetComponent<Obstacle>().SetVelocity();
			}
		}
	}
}
