// Stand-in for UnityEngine.Input of the Unity engine: holds what the start feeds for one frame (the
// touches, a mouse release, a key, a button pressed); Scene clears it after the frame.
namespace UnityEngine;

public class Input {

	public static Touch[] touches = new Touch[0];
	public static bool _bMouseUp;
	public static KeyCode _keyDown;
	public static GameObject _goClicked;

	public static int touchCount {
		get { return touches.Length; }
	}

	public static bool GetMouseButtonUp(int iButton)
	{
		return _bMouseUp;
	}

	public static bool GetKeyDown(KeyCode key)
	{
		return key == _keyDown;
	}
}
