/*
 * Names six ad size options, one of them an AUTO choice.
 */
using UnityEngine;

namespace AdMob
{
	public enum AdType
	{
		IAB_LEADERBOARD,
		BANNER,
		AUTO,
		IAB_BANNER,
		IAB_MRECT,
		IAB_WIDE_SKYSCRAPER
	}
}
