// Stand-in for the phone's native layer (ads, leaderboard, analytics, rate and quit prompts): it
// prints each request with its arguments; nothing is sent anywhere.
public class UnityInteractor {

	public static void Send(System.Enum eType, string strArg1 = null, string strArg2 = null, string strArg3 = null)
	{
		string strRequest = "UnityInteractor: " + eType;
		foreach (string strArg in new string[] { strArg1, strArg2, strArg3 }) {
			if (strArg != null) {
				strRequest += " " + strArg;
			}
		}
		System.Console.WriteLine (strRequest);
	}
}
