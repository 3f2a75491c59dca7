/*
 * Cycles the colour of two sprites: every half second Update picks a random index from 1 to 9, and
 * SetTailColor paints both sprites with that entry of Block's colour array.
 */
using UnityEngine;

public class PlayerMenu : MonoBehaviour
{
	#region GAMEOBJECTS
	public GameObject _goPlay;
	public GameObject _goTail;
	#endregion
	#region PRIVATE_MEMBER_VARIABLES
	private int 	miHeadColor;
	private int 	miTailColor;
	private float 	mfTime;
	private float 	mfTimeDelay;
	private bool 	mbUp = true;
	#endregion
	#region UNITY_CALLBACKS
	void Start ()
	{
		mbUp = true;
		mfTimeDelay = 0.5f;
		// Starting at the delay means the first Update already exceeds it and sets a colour.
		mfTime = 0.5f;
	}

	public void SetTailColor(int iColor)
	{
		miTailColor = iColor;
		
		// Negative indices are stored but leave the sprites unchanged.
		if (iColor >= 0)
		{
			_goTail.GetComponent<SpriteRenderer>().color = gameObject.GetComponent<Block>()._arrColors[iColor];
			_goPlay.GetComponent<SpriteRenderer>().color = gameObject.GetComponent<Block>()._arrColors[iColor];
		}
	}
	
	public int GetHeadColor()
	{
		return miHeadColor;
	}
	
	public int GetTailColor()
	{
		return miTailColor;
	}
	
	void Update()
	{
		mfTime += Time.deltaTime;
		
		if (mfTime > mfTimeDelay)
		{
			mfTime = 0;
			SetTailColor(Random.Range(1,10));
		}
	}
	#endregion
}
