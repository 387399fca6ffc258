/*
 * Holds a collider and a time for a swept sphere hit.
 */
using UnityEngine;

public struct SweptSphereHitInfo
{
	public SphereColliderAG collider;
	public float time;
}
