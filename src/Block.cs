/*
 * Stores a head and a tail color as indices into _arrColors and tints the matching sprites, with
 * _goHead and _goHeadDown sharing the head color. When mbAnimate is set, Update bobs the head on a
 * timer.
 */
using UnityEngine;

public class Block : MonoBehaviour {

	public Color[] _arrColors;
	public GameObject _goHead;
	public GameObject _goHeadDown;
	public GameObject _goTail;

	int miHeadColor;
	int miTailColor;

	float mfTime;
	float mfTimeDelay;
	public bool mbAnimate;
	bool mbUp = true;

	// Use this for initialization
	void Start () {
		mbUp = true;

		mfTimeDelay = 0.3f;
		// Starting above the 0.3 s delay makes the first bob happen on the first animated frame.
		mfTime = 0.5f;
	}

	public void SetHeadColor(int iColor)
	{
		miHeadColor = iColor;

		// A negative index is stored but leaves the sprites as they were.
		if (iColor >= 0) {
			_goHead.GetComponent<SpriteRenderer> ().color = _arrColors [iColor];
			_goHeadDown.GetComponent<SpriteRenderer> ().color = _arrColors [iColor];
		}
	}

	public void SetTailColor(int iColor)
	{
		miTailColor = iColor;

		if (iColor >= 0) {
			_goTail.GetComponent<SpriteRenderer> ().color = _arrColors [iColor];		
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

	// Update is called once per frame
	void Update () {
		if (mbAnimate) {
			mfTime += Time.deltaTime;
			if (mfTime > mfTimeDelay) {
				mfTime = 0;
				ChangeHeadPos ();
			}
		}
	}

	void ChangeHeadPos()
	{
		Vector3 pos = _goHead.transform.localPosition;

		// Alternating +0.1 and -0.1 keeps the head swinging between two heights instead of
		// drifting.
		if (mbUp) {
			mbUp = false;
			pos.y += 0.1f;
		} else {
			mbUp = true;
			pos.y -= 0.1f;
		}

		_goHead.transform.localPosition = pos;
	}
}
