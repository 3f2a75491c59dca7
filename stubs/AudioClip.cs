// Stand-in for UnityEngine.AudioClip of the Unity engine: a blank named placeholder.
namespace UnityEngine;

public class AudioClip : Object {

	public AudioClip(string strName)
	{
		name = strName;
	}
}
