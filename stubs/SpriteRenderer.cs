// Stand-in for UnityEngine.SpriteRenderer of the Unity engine: holds its colour only.
namespace UnityEngine;

public class SpriteRenderer : Component {

	public Color color = new Color (1, 1, 1, 1);
}
