/*
 * Opens a Twitter tweet composer prefilled with the current score and a link, URL-escaped as one
 * text parameter.
 */
using UnityEngine;

public class TwitterButton : Button {
	protected override void OnClick()
	{
		Debug.Log("Do twitter stuff");
		string share = "I've just scored: " + 
			MonoSingletonPersistent<GameController>.GetInstance().score + " on Flappy Vlado ! https://apps.example/app/flappy-vlado";
		share = WWW.EscapeURL(share);
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + share);
	}
}
