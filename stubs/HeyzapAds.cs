// Stand-in for the Heyzap ads SDK: starting it is recorded, and nothing is shown.
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options) { Engine.Record("[heyzap] start " + publisherId); }
}
