/*
 * Starts a round by cloning the template bird at a fixed start position, destroying the previous
 * bird, registering the clone as ActiveBird and only then setting isPlaying, whose setter uses
 * ActiveBird.
 */
using UnityEngine;

public class PlayButton : Button {
	public BirdScript oldbird;
		
	protected override void OnClick()
	{
		BirdScript bird = ((GameObject)Instantiate(
			oldbird.gameObject)).GetComponent<BirdScript>();
		bird.transform.position = new Vector3(-0.5f, 0, -2);
		if(MonoSingletonPersistent<GameController>.GetInstance().ActiveBird != null)
			Destroy(MonoSingletonPersistent<GameController>.GetInstance().ActiveBird.gameObject);
	    MonoSingletonPersistent<GameController>.GetInstance().ActiveBird = bird;
		MonoSingletonPersistent<GameController>.GetInstance().isPlaying = true;
		Time.timeScale = 1;
	}
}
