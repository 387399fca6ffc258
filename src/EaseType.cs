/*
 * Names four easing modes: none, in, out, and both.
 */
using UnityEngine;

public enum EaseType { None, In, Out, InOut }
