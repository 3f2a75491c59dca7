// Stand-in for UnityEngine.Rigidbody2D of the Unity engine: Scene's frame makes it fall at 9.81 x
// gravityScale unless it is kinematic.
namespace UnityEngine;

public class Rigidbody2D : Component {

	public Vector2 velocity;
	public float gravityScale = 1;

	bool mbKinematic;

	/// <summary>
	/// Turning kinematic on stops the body.
	/// </summary>
	public bool isKinematic {
		get { return mbKinematic; }
		set {
			mbKinematic = value;
			if (value) {
				velocity = new Vector2 (0, 0);
			}
		}
	}
}
