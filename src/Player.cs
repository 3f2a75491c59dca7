/*
 * A player block steered by touch: each frame it eases toward the left edge, the right edge or the
 * center, depending on a single touch. Its tail color decides which falling obstacles it can
 * absorb. A matching hit or a power-up pickup raises the score in the gameplay handler, pushes it
 * to the HUD if one is registered, and recolors the tail from the obstacle. A mismatch ends the
 * round. A pickup grants 6 seconds in which any obstacle is absorbed, shown by cycling head
 * colors.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour {

	public float _fSpeed;

	Vector2 mvPlayerPos;

	public GameObject _goTailParticle;
	public GameObject _goBlastParticle;

	public GameObject _goGameplayHandler;
	public GameObject _goHUDScreen;

	float mfMaxXpos;
	float mfDefaultRatio;
	float mfCurrentScreenRatio;
	float mfResolutionFactor;

	float mfPowerUpTime;

	Vector3 mvObjPos;
	Vector3 mvObjScale;
		
	int iMaxColor;
	int miPowerUp;
	int miPowerUpBlinkColor;

	bool mbPause;

	// Use this for initialization
	void Start () {
		miPowerUp = -1;

		mfDefaultRatio = 0.75f;
		mfCurrentScreenRatio = (float)Screen.width/Screen.height;
		// Uses the same scaling as ObstacleManager, so the player's reach of ±3 × factor matches
		// the spawn range.
		mfResolutionFactor = mfCurrentScreenRatio/mfDefaultRatio;
		
		mfMaxXpos = 3 * mfResolutionFactor;
		
		mvObjPos = gameObject.transform.position;
		
		mvObjScale = gameObject.transform.localScale;
		
		mvObjScale.x *= mfResolutionFactor;
		mvObjScale.y *= mfResolutionFactor;
		
		gameObject.transform.localScale = mvObjScale;

		mbPause = false;

		iMaxColor = gameObject.GetComponent<Block> ()._arrColors.Length;

		mvPlayerPos = transform.position;

		// The tail starts on a random index from 1 to Length-1, while the head uses index 0.
		SetPlayerColor (Random.Range (1, iMaxColor));

		gameObject.GetComponent<Block> ().SetHeadColor (0);
	}

	public void SetInitialScore()
	{
		StartCoroutine (InitialScore ());

	}

	/// <summary>
	/// Waits 0.1 s, then shows the current score if the HUD has registered.
	/// </summary>
	IEnumerator InitialScore()
	{
		yield return new WaitForSeconds (0.1f);

		if (_goHUDScreen != null) {
			_goHUDScreen.GetComponent<HUDScreen>().SetScore(_goGameplayHandler.GetComponent<ScoreHandler>().GetScore());
		}
	}


	public void SetPlayerColor(int iColor)
	{
		gameObject.GetComponent<Block> ().SetTailColor (iColor);
		// The tail particle's first material is tinted with the same palette entry as the tail.
		_goTailParticle.GetComponent<ParticleRenderer> ().materials [0].SetColor ("_TintColor", gameObject.GetComponent<Block> ()._arrColors [gameObject.GetComponent<Block> ().GetTailColor ()]);
	}

	// Update is called once per frame
	void Update () {
		if (mbPause) {
			return;		
		}

		// miPowerUp is -1 when inactive and 1 during a pickup; the countdown ends it and restores
		// the white head.
		if (miPowerUp != -1) {
			mfPowerUpTime -= Time.deltaTime;

			if(mfPowerUpTime<=0)
			{
				miPowerUp = -1;

				SetPowerUp(false);
			}
		}

	
	
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) {

				// Only a lone touch steers: the left half moves left and the right half moves
				// right. The top sixth is ignored, e.g. y at or above 1600 on a 1920-pixel-high
				// screen. Two or more touches, or one in the top sixth, neither move nor recenter
				// the player.
				if (Input.touchCount == 1) {
					
					if (touch.position.x < Screen.width / 2) {
						if (touch.position.y < (Screen.height - Screen.height / 6)) {
							MoveLeft ();
							continue;
						}
					}
					
					if (touch.position.x >= Screen.width / 2) {
						if (touch.position.y < (Screen.height - Screen.height / 6)) {
							MoveRight ();		
						}
					}
				}
			}
		}

		// With no touch at all, the player eases back to x = 0.
		if (Input.touchCount < 1) {
			MoveToCenter ();
		}
	}

	public void SetPause(bool val)
	{
		// Pausing stops Update and forwards the flag to the obstacle manager, if one still exists.
		mbPause = val;

		GameObject goObstacleManager = GameObject.Find ("ObstacleManager(Clone)");

		if (goObstacleManager != null) {		
			goObstacleManager.GetComponent<ObstacleManager> ().PauseObstacles (val);
		}

	}

	void MoveLeft()
	{
		mvPlayerPos.x = -mfMaxXpos;
		// Lerp covers Time.deltaTime × _fSpeed of the remaining gap each frame, so at 60 fps with
		// _fSpeed 6 it closes a tenth of the distance per frame.
		transform.position = Vector3.Lerp (transform.position, mvPlayerPos, Time.deltaTime * _fSpeed);
	}

	void MoveRight()
	{
		mvPlayerPos.x = mfMaxXpos;
		transform.position = Vector3.Lerp (transform.position, mvPlayerPos, Time.deltaTime * _fSpeed);		
	}

	void MoveToCenter()
	{
		mvPlayerPos.x = 0;
		transform.position = Vector3.Lerp (transform.position, mvPlayerPos, Time.deltaTime * _fSpeed);		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Obstacle") {
			// A hit is absorbed when the obstacle's head equals the player's tail, or always
			// during a power-up. The player then takes on the obstacle's tail color, which
			// ObstacleManager picked to differ from its head.
			if (col.gameObject.GetComponent<Block> ().GetHeadColor () == gameObject.GetComponent<Block> ().GetTailColor () || miPowerUp==1) {
				
				SoundHandler.Instance.PlayCollectSound();

				if(miPowerUp!=1)
				{
					ShakeCamera();
				}

				SetPlayerColor(col.gameObject.GetComponent<Block> ().GetTailColor ());

				GameObject goBlast = Instantiate(_goBlastParticle, col.transform.position, col.transform.rotation);
				
				goBlast.GetComponent<ParticleRenderer>().materials[0].SetColor("_TintColor",gameObject.GetComponent<Block>()._arrColors[col.gameObject.GetComponent<Block>().GetHeadColor()]);

				int iScore = _goGameplayHandler.GetComponent<ScoreHandler>().GetScore();
				iScore++;
				_goGameplayHandler.GetComponent<ScoreHandler>().SetScore(iScore);

				if(_goHUDScreen!=null)
				{
					_goHUDScreen.GetComponent<HUDScreen>().SetScore(iScore);
				}

				Destroy(col.gameObject);
			} else {

				// A mismatch ends the round only when no power-up is active; during one, the
				// obstacle is left in place.
				if(miPowerUp!=1)
					OnGameOver();
			}
		} else if (col.tag == "PowerUp") {

			SoundHandler.Instance.PlayCollectSound();
			
			ShakeCamera();
			
			SetPlayerColor(col.gameObject.GetComponent<Block> ().GetTailColor ());
			
			
			GameObject goBlast = Instantiate(_goBlastParticle, col.transform.position, col.transform.rotation);
			
			goBlast.GetComponent<ParticleRenderer>().materials[0].SetColor("_TintColor",gameObject.GetComponent<Block>()._arrColors[col.gameObject.GetComponent<Block>().GetHeadColor()]);
			
			int iScore = _goGameplayHandler.GetComponent<ScoreHandler>().GetScore();
			iScore++;
			_goGameplayHandler.GetComponent<ScoreHandler>().SetScore(iScore);
			
			if(_goHUDScreen!=null)
			{
				_goHUDScreen.GetComponent<HUDScreen>().SetScore(iScore);
			}
			
			Destroy(col.gameObject);

			SetPowerUp(true);

			// The blink's first check comes 0.1 s after it starts, by which time these values are
			// set.
			miPowerUp = 1;
			mfPowerUpTime = 6;
		}
	}

	void SetPowerUp(bool val)
	{
		if (val) {
			gameObject.GetComponent<Block>()._goHead.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
			gameObject.GetComponent<Block>()._goHeadDown.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);


			StartCoroutine (SetPowerUpBlink ());
		} else {
			gameObject.GetComponent<Block>()._goHead.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
			gameObject.GetComponent<Block>()._goHeadDown.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
	}
	
	IEnumerator SetPowerUpBlink()
	{
		yield return new WaitForSeconds (0.1f);

		miPowerUpBlinkColor++;
		if (miPowerUpBlinkColor == gameObject.GetComponent<Block> ()._arrColors.Length) {
			miPowerUpBlinkColor = 0;
		}

		gameObject.GetComponent<Block> ()._goHead.GetComponent<SpriteRenderer> ().color = gameObject.GetComponent<Block>()._arrColors[miPowerUpBlinkColor];
		gameObject.GetComponent<Block> ()._goHeadDown.GetComponent<SpriteRenderer> ().color = gameObject.GetComponent<Block>()._arrColors[miPowerUpBlinkColor];

		// Colors keep cycling every 0.1 s until one second or less remains, then the head returns
		// to white for the final stretch.
		if (miPowerUp == 1 && mfPowerUpTime > 1) {
			StartCoroutine (SetPowerUpBlink ());	
		} else {
			gameObject.GetComponent<Block> ()._goHead.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			gameObject.GetComponent<Block> ()._goHeadDown.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f,1f);		
		}
	}
	
	void OnGameOver()
	{

		SoundHandler.Instance.PlayBlastSound ();

		// Destroying the manager also removes the obstacles parented under it.
		GameObject goObstacleManager = GameObject.Find ("ObstacleManager(Clone)");

		if (goObstacleManager != null) {
			Destroy (goObstacleManager);			
		}

		UIHandler.ShowScreen ("GameOver");

		ShakeCamera ();

		GameObject goBlast = Instantiate(_goBlastParticle, transform.position, transform.rotation);
		goBlast.GetComponent<ParticleRenderer>().materials[0].SetColor("_TintColor",gameObject.GetComponent<Block>()._arrColors[gameObject.GetComponent<Block>().GetHeadColor()]);

		// destroy delay
		gameObject.SetActive (false);
		Destroy (gameObject, 0.4f);
	}

	public int GetPowerUp()
	{
		return miPowerUp;
	}

	void ShakeCamera()
	{
		GameObject cameraObject = Camera.main.gameObject;
		
		iTween.ShakePosition(cameraObject, new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
	}
}
