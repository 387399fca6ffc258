/*
 * Returns from the game-over menu to the title: hides the menu, shows the logo, destroys objects
 * named with the "Pipe(" prefix and puts the active bird back at height zero, keeping its x and z.
 */
using UnityEngine;

public class HomeButton : Button {
	protected override void OnClick()
	{
		Debug.Log("Do home stuff");
		MonoSingletonPersistent<GameController>.GetInstance().gameoverMenu.SetActive(false);
		MonoSingletonPersistent<GameController>.GetInstance().logo.SetActive(true);
		foreach(RepeatResource r in FindObjectsOfType(typeof(RepeatResource)))
			if(r.name.StartsWith("Pipe("))
			   Destroy(r.gameObject);
		MonoSingletonPersistent<GameController>.GetInstance().ActiveBird.transform.position = new Vector3(MonoSingletonPersistent<GameController>.GetInstance().ActiveBird.transform.position.x, 0, MonoSingletonPersistent<GameController>.GetInstance().ActiveBird.transform.position.z);
	}
}
