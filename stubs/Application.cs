// Stand-in for UnityEngine.Application of the Unity engine: Quit only marks the game as quit, for
// the start to end.
namespace UnityEngine;

public class Application {

	public static int targetFrameRate;
	public static bool _bQuit;

	public static void Quit()
	{
		_bQuit = true;
	}
}
