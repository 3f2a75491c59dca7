// Stand-in for UnityEngine.PlayerPrefs of the Unity engine: ints kept in a text file beside the
// program, so they survive a restart.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public class PlayerPrefs {

	public static string _strPath = Path.Combine (System.AppContext.BaseDirectory, "PlayerPrefs.txt");

	public static int GetInt(string strKey)
	{
		foreach (string strLine in ReadLines ()) {
			if (strLine.StartsWith (strKey + "=")) {
				return int.Parse (strLine.Substring (strKey.Length + 1));
			}
		}
		return 0;
	}

	public static void SetInt(string strKey, int iValue)
	{
		List<string> listLines = ReadLines ();
		listLines.RemoveAll (strLine => strLine.StartsWith (strKey + "="));
		listLines.Add (strKey + "=" + iValue);
		File.WriteAllLines (_strPath, listLines);
	}

	static List<string> ReadLines()
	{
		return File.Exists (_strPath) ? new List<string> (File.ReadAllLines (_strPath)) : new List<string> ();
	}
}
