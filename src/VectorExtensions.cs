/*
 * Converts between Vector3 and Vector2 by dropping z or by setting it to zero.
 */
using UnityEngine;

public static class VectorExtensions{
    public static Vector2 ToVector2( this Vector3 source ) {
        return new Vector2( source.x, source.y );
    }

    public static Vector3 ToVector3( this Vector2 source ) {
        return new Vector3( source.x, source.y, 0 );
    }
}
