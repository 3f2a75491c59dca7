/*
 * A single audio source shared through a static instance set in Start, so Instance is null until
 * then. Every play call first checks the Sound preference.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	public AudioClip _AudGameBGM;
	public AudioClip _AudCollect;
	public AudioClip _AudSelect;
	public AudioClip _AudBlast;
	public static SoundHandler mInstance;

	public static SoundHandler Instance {
		get {
			return mInstance;
		}
	}
	
	void Start () {
		mInstance = this;
	}
	
	public void SetVolume(float fVolume)
	{
		gameObject.GetComponent<AudioSource> ().volume = fVolume;
	}
	
	public float GetVolume()
	{
		return gameObject.GetComponent<AudioSource> ().volume;
	}
	
	public void PauseBackGroundSound()
	{
		gameObject.GetComponent<AudioSource> ().Pause ();
	}

	public void PlayBackGroundSound()
	{
		// GetInt returns 0 for a missing key, so sound stays off until Sound is stored as 1.
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			gameObject.GetComponent<AudioSource> ().clip = _AudGameBGM;
			gameObject.GetComponent<AudioSource> ().Play ();
		}else{
			gameObject.GetComponent<AudioSource> ().Pause ();
		}
	}

	
	public void PlaySelectSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			// PlayOneShot layers the effect over whatever clip the source is already playing.
			gameObject.GetComponent<AudioSource> ().PlayOneShot(_AudSelect);
		}
	}
	
	public void PlayBlastSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			gameObject.GetComponent<AudioSource> ().PlayOneShot(_AudBlast);
		}
	}
	
	public void PlayCollectSound()
	{	
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			gameObject.GetComponent<AudioSource> ().PlayOneShot(_AudCollect);
		}
	}
	


}
