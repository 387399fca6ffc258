// Stand-in for 2D Toolkit (tk2d): the UI item whose OnClick is raised when it is clicked, and the
// sprite collection type. Not the toolkit's code.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	void OnMouseDown() {
		if (OnClick != null) OnClick();
	}
}

public class tk2dSpriteCollectionData : MonoBehaviour { }
