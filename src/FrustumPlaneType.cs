/*
 * Names four side planes of a view frustum: left, right, bottom, top.
 */
using UnityEngine;

public enum FrustumPlaneType
{
    Left,
    Right,
    Bottom,
    Top,
}
