using UnityEngine;

public static class Assert {

	/// <summary>
	/// Logs an error when a reference that the inspector should have set is missing.
	/// </summary>
	public static void IsAssigned(Object _object) {
		if (_object == null)
			Debug.LogError("Assert: a required reference is not assigned.");
	}
}
