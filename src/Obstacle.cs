/*
 * A falling block colored through Block. ObstacleManager saves and restores its Rigidbody2D
 * velocity around pauses. It destroys itself on touching the object named Floor. A power-up
 * version flashes its head sprites for as long as it exists.
 */
using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour {

	Vector2 mvObstacleVelocity;
	bool mbPowerUp;
	int miPowerUpBlinkColor;

	// Use this for initialization
	void Start () {
		mbPowerUp = false;
	}


	public void SetPowerUp()
	{
		mbPowerUp = true;

		StartCoroutine (SetPowerUpBlink ());
	}
	
	
	IEnumerator SetPowerUpBlink()
	{
		yield return new WaitForSeconds (0.1f);
		
		gameObject.GetComponent<Block> ()._goHead.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.3f);
		gameObject.GetComponent<Block> ()._goHeadDown.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.3f);
		
		yield return new WaitForSeconds (0.1f);
		
		gameObject.GetComponent<Block> ()._goHead.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
		gameObject.GetComponent<Block> ()._goHeadDown.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);

		// Each pass restarts itself, toggling between 30% and full white every 0.1 s until the
		// object is destroyed.
		StartCoroutine (SetPowerUpBlink ());
	}

	
	public void SetVelocity()
	{
		GetComponent<Rigidbody2D> ().velocity = mvObstacleVelocity;
	}

	public void StorePrevVelocity()
	{
		mvObstacleVelocity = GetComponent<Rigidbody2D> ().velocity;
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.name == "Floor") {
			Destroy(gameObject);
		}

	}
}
