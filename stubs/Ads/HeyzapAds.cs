// Stand-in for the Heyzap ads SDK: start takes the publisher id and flags; no ad network is reached.
using UnityEngine;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisher_id, int options)
	{
		Debug.Log("Heyzap started for " + publisher_id);
	}
}
