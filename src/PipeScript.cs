using UnityEngine;

public class PipeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The pipe turns red once it has moved past x = -0.8.
		if(transform.position.x < -0.8f)
			renderer.material.color = Color.red;
		else
			renderer.material.color = Color.white;
	}
}
