// Stand-in for UnityEngine.Random of the Unity engine.
namespace UnityEngine;

public class Random {

	static System.Random mRandom = new System.Random ();

	public static void InitState(int iSeed)
	{
		mRandom = new System.Random (iSeed);
	}

	/// <summary>
	/// The maximum is left out, as in Unity.
	/// </summary>
	public static int Range(int iMin, int iMax)
	{
		return mRandom.Next (iMin, iMax);
	}

	public static float Range(float fMin, float fMax)
	{
		return fMin + (float)mRandom.NextDouble () * (fMax - fMin);
	}
}
