// Stand-in for UnityEngine.Material of the Unity engine: holds the colour set last.
namespace UnityEngine;

public class Material {

	public Color color;

	public void SetColor(string strName, Color value)
	{
		color = value;
	}
}
