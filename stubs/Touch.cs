// Stand-in for UnityEngine.Touch of the Unity engine: one finger, in screen pixels from the bottom left.
namespace UnityEngine;

public struct Touch {

	public TouchPhase phase;
	public Vector2 position;
}
