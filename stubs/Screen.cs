// Stand-in for UnityEngine.Screen of the Unity engine: a portrait phone screen.
namespace UnityEngine;

public class Screen {

	public static int width = 720;
	public static int height = 1280;
}
