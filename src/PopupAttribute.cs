using UnityEngine;

/// <summary>
/// Shows a string field in the inspector as a list of the given values.
/// </summary>
public class PopupAttribute : PropertyAttribute {

	public string[] list;

	public PopupAttribute(params string[] list) {
		this.list = list;
	}
}
