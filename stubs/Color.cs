// Stand-in for UnityEngine.Color of the Unity engine.
namespace UnityEngine;

public struct Color {

	public float r;
	public float g;
	public float b;
	public float a;

	public Color(float fR, float fG, float fB, float fA)
	{
		r = fR;
		g = fG;
		b = fB;
		a = fA;
	}
}
