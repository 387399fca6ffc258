/*
 * Toggles global volume between 0 and 1 and tints the sprite red while muted.
 */
using UnityEngine;

public class SoundButton : Button {
	void Start()
	{
		
	}
	
	protected override void OnClick()
	{
		Debug.Log("saa");
		AudioListener.volume = AudioListener.volume == 0 ? 1 : 0;
		GetComponent<SpriteRenderer>().material.color = AudioListener.volume == 1 ? Color.white : Color.red;
	}
}
