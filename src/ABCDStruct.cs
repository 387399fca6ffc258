/*
 * Groups four unsigned 32-bit values, A through D, into one value type.
 */
using UnityEngine;

internal struct ABCDStruct {
    public uint A, B;
    public uint C, D;
}
