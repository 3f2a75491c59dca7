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

	/// <summary>
	/// Starts a run from the main menu, past the instruction screen.
	/// </summary>
	public static GameObject StartRun()
	{
		Start ();
		Run ("click Play", "wait 10", "tap", "wait 20");
		return GameObject.Find ("Player(Clone)");
	}

	/// <summary>
	/// Runs frames with every falling block taken away, so none meets the player unasked.
	/// </summary>
	public static void Quiet(int iFrames)
	{
		for (int i = 0; i < iFrames; i++) {
			foreach (Transform block in GameObject.Find ("ObstacleManager(Clone)").transform) {
				Object.Destroy (block.gameObject);
			}
			Run ("wait 1");
		}
	}

	/// <summary>
	/// Runs quiet frames until a block of that name falls.
	/// </summary>
	public static GameObject Next(string strName)
	{
		GameObject goBlock;
		while ((goBlock = GameObject.Find (strName)) == null) {
			Quiet (1);
		}
		return goBlock;
	}

	/// <summary>
	/// Gives the next block of that name the head colour and puts it on the player.
	/// </summary>
	public static Block Drop(string strName, int iHeadColor)
	{
		Block block = Next (strName).GetComponent<Block> ();
		block.SetHeadColor (iHeadColor);
		block.transform.position = GameObject.Find ("Player(Clone)").transform.position;
		Run ("wait 1");
		return block;
	}

	public static int Count(string strName)
	{
		return Scene._listObjects.FindAll (go => go.name == strName && go.activeInHierarchy).Count;
	}

	public static string Printed()
	{
		return mWriter.ToString ();
	}
}
