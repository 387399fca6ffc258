using UnityEngine;

public class RocketBG : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// About one physics step in a hundred replays the background animation during play.
		if(GameController.GetInstance().isPlaying)
			if(Random.Range(0f, 1f) > 0.99f)
				animation.Play();
	}
}
