using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the start does: a fresh scene, commands as typed, and what it prints kept.
/// </summary>
public class Play {

	static StringWriter mWriter;

	public static void Start(bool bKeepPrefs = false)
	{
		if (!bKeepPrefs) {
			File.Delete (PlayerPrefs._strPath);
		}
		Random.InitState (3);
		mWriter = new StringWriter ();
		System.Console.SetOut (mWriter);
		Program.Build ();
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public static string Run(params string[] arrLines)
	{
		int iStart = mWriter.GetStringBuilder ().Length;
		foreach (string strLine in arrLines) {
			Program.Run (strLine);
		}
		return mWriter.ToString ().Substring (iStart);
	}

	public static string Printed()
	{
		return mWriter.ToString ();
	}
}
