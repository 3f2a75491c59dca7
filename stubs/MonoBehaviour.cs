// Stand-in for UnityEngine.MonoBehaviour of the Unity engine: Invoke and coroutines on game time;
// Scene's frame calls Start, Update and the other messages.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Component {

	internal bool mbStarted;

	public void Invoke(string strMethod, float fTime)
	{
		Scene.mlistWaits.Add ((this, Scene.mdTime + fTime, strMethod));
	}

	public void StartCoroutine(IEnumerator routine)
	{
		Scene.Resume (this, routine);
	}
}
