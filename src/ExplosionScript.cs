using UnityEngine;

public class ExplosionScript : MonoBehaviour {

	/// <summary>
	/// Seconds before the explosion object removes itself.
	/// </summary>
	float timeLeft = 1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		timeLeft -= Time.deltaTime;
		if(timeLeft < 0)
			Destroy(gameObject);
	}
}
