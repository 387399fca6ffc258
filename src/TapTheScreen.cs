using UnityEngine;

public class TapTheScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The tap hint hides itself once the first tap of the round is seen.
		if(MonoSingletonPersistent<GameController>.GetInstance().hasTappedTheScreen)
			gameObject.SetActive(false);
	}
}
