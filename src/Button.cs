/*
 * Runs a subclass's OnClick on mouse-down, then plays the shared button sound.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	void OnMouseDown ()
	{
		OnClick();
		MonoSingletonPersistent<ButtonSound>.GetInstance().audio.Play();
	}
	
	protected virtual void OnClick()
	{
	}
}
