/*
 * Opens the configured URL when the linked UI item is clicked.
 */
using UnityEngine;

public class SpriteOnClickOpenUrl : MonoBehaviour
{
	public tk2dUIItem item;
	public string url = "http://studio.example/games/";
	
	private void Awake()
	{
		Assert.IsAssigned(item);
		item.OnClick += () => {Application.OpenURL(url);};
	}
}
