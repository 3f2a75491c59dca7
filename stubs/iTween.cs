// Replacement for the iTween tweening library: FadeTo and ShakePosition, each run by a component
// added to the object it moves, which goes when it is done.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour {

	public enum EaseType {
		linear
	}

	float mfDelay;
	float mfTime;
	float mfElapsed;
	float mfFrom;
	float mfTo;
	bool mbShake;
	bool mbBegun;
	Vector3 mvAmount;
	Vector3 mvStartPos;

	public static Hashtable Hash(params object[] arrArgs)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < arrArgs.Length; i += 2) {
			hash [arrArgs [i]] = arrArgs [i + 1];
		}
		return hash;
	}

	/// <summary>
	/// After "delay", moves the alpha of the object's sprite or text colour linearly to "alpha" over
	/// "time" seconds.
	/// </summary>
	public static void FadeTo(GameObject goTarget, Hashtable hash)
	{
		iTween tween = goTarget.AddComponent<iTween> ();
		tween.mfTo = System.Convert.ToSingle (hash ["alpha"]);
		tween.mfTime = System.Convert.ToSingle (hash ["time"]);
		tween.mfDelay = System.Convert.ToSingle (hash ["delay"] ?? 0);
	}

	/// <summary>
	/// Moves the object at random within the amount for the time, then puts it back.
	/// </summary>
	public static void ShakePosition(GameObject goTarget, Vector3 vAmount, float fTime)
	{
		iTween tween = goTarget.AddComponent<iTween> ();
		tween.mbShake = true;
		tween.mvAmount = vAmount;
		tween.mfTime = fTime;
	}

	void Update()
	{
		if (mfDelay > 0) {
			mfDelay -= Time.deltaTime;
			return;
		}
		if (!mbBegun) {
			mbBegun = true;
			mfFrom = GetAlpha ();
			mvStartPos = transform.localPosition;
		}

		mfElapsed += Time.deltaTime;
		float fPart = System.Math.Min (mfElapsed / mfTime, 1);

		if (mbShake) {
			transform.localPosition = fPart < 1 ? new Vector3 (mvStartPos.x + Random.Range (-mvAmount.x, mvAmount.x), mvStartPos.y + Random.Range (-mvAmount.y, mvAmount.y), mvStartPos.z + Random.Range (-mvAmount.z, mvAmount.z)) : mvStartPos;
		} else {
			SetAlpha (mfFrom + (mfTo - mfFrom) * fPart);
		}

		if (fPart >= 1) {
			Destroy (this);
		}
	}

	float GetAlpha()
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
		Text text = GetComponent<Text> ();
		return sprite ? sprite.color.a : text ? text.color.a : 1;
	}

	void SetAlpha(float fAlpha)
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
		Text text = GetComponent<Text> ();
		if (sprite) {
			sprite.color.a = fAlpha;
		}
		if (text) {
			text.color.a = fAlpha;
		}
	}
}
