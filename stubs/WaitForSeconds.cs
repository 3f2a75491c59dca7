// Stand-in for UnityEngine.WaitForSeconds of the Unity engine: a coroutine yielding it resumes after
// that much game time.
namespace UnityEngine;

public class WaitForSeconds {

	internal float mfSeconds;

	public WaitForSeconds(float fSeconds)
	{
		mfSeconds = fSeconds;
	}
}
