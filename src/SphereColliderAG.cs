using UnityEngine;

/// <summary>
/// The sphere that a swept-sphere hit reports.
/// </summary>
public class SphereColliderAG : MonoBehaviour {
}
