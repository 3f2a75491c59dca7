// Stand-in for UnityEngine.Vector3 of the Unity engine; it converts to and from Vector2.
namespace UnityEngine;

public struct Vector3 {

	public float x;
	public float y;
	public float z;

	public Vector3(float fX, float fY, float fZ)
	{
		x = fX;
		y = fY;
		z = fZ;
	}

	public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		t = System.Math.Clamp (t, 0f, 1f);
		return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public static implicit operator Vector3(Vector2 v)
	{
		return new Vector3 (v.x, v.y, 0);
	}

	public static implicit operator Vector2(Vector3 v)
	{
		return new Vector2 (v.x, v.y);
	}
}
