// Stand-in for UnityEngine.TouchPhase of the Unity engine.
namespace UnityEngine;

public enum TouchPhase {
	Began,
	Moved,
	Stationary,
	Ended
}
