/*
 * Opens a Facebook share link carrying the current score; both parameters are URL-escaped before
 * being joined into the sharer query string.
 */
using UnityEngine;

public class FacebookButton : Button {
	protected override void OnClick()
	{
		Debug.Log("Do facebook stuff");
		string share = "\"I've just scored: " + 
			MonoSingletonPersistent<GameController>.GetInstance().score
			+ " on Flappy Putin!\"";
		share = WWW.EscapeURL(share);
		string url = "https://apps.example/app/flappy-vlado";
		url = WWW.EscapeURL(url);
		Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=" + url + "&t=" + share);
	}
}
