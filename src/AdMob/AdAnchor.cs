/*
 * Lists nine screen positions for an ad, in three rows of three columns.
 */
using UnityEngine;

namespace AdMob
{
	public enum AdAnchor
	{ 
		LowerLeft,
		LowerCenter, 
		LowerRight, 
		UpperLeft, 
		UpperCenter, 
		UpperRight, 
		MiddleLeft, 
		MiddleCenter, 
		MiddleRight
	}
}
