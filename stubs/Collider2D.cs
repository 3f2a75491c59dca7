// Stand-in for UnityEngine.Collider2D of the Unity engine: a box of size times scale; Scene's frame
// reports when two begin to overlap.
namespace UnityEngine;

public class Collider2D : Component {

	public Vector2 size = new Vector2 (1, 1);
}
