// Stand-in for UnityEngine.Vector2 of the Unity engine.
namespace UnityEngine;

public struct Vector2 {

	public float x;
	public float y;

	public Vector2(float fX, float fY)
	{
		x = fX;
		y = fY;
	}
}
