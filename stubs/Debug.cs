// Stand-in for UnityEngine.Debug of the Unity engine: the log goes to standard output.
namespace UnityEngine;

public class Debug {

	public static void Log(object message)
	{
		System.Console.WriteLine (message);
	}
}
