// Stand-in for UnityEngine.AudioSource of the Unity engine: prints what it plays or pauses.
namespace UnityEngine;

public class AudioSource : Component {

	public AudioClip clip;
	public bool isPlaying;

	float mfVolume;

	public float volume {
		get { return mfVolume; }
		set { mfVolume = System.Math.Clamp (value, 0f, 1f); }
	}

	public void Play()
	{
		isPlaying = true;
		Debug.Log ("AudioSource: play " + clip.name);
	}

	public void Pause()
	{
		isPlaying = false;
		Debug.Log ("AudioSource: pause");
	}

	public void PlayOneShot(AudioClip audClip)
	{
		Debug.Log ("AudioSource: play once " + audClip.name);
	}
}
