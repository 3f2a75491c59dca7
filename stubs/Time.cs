// Stand-in for UnityEngine.Time of the Unity engine: every frame is 1/60 s of game time.
namespace UnityEngine;

public class Time {

	public static float deltaTime = 1f / 60;
}
