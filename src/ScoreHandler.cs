/*
 * Holds the round's score; Player increments it and GameplayHandler resets it to 0.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour {

	public int miScore;

	// Use this for initialization
	void Start () {
		miScore = 0;
	}

	public void SetScore(int iScore)
	{
		miScore = iScore;
	}

	public int GetScore()
	{
		return miScore;
	}
}
