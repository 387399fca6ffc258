using UnityEngine;

public class HandScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Eases the hand back to upright at 150 degrees per second.
		transform.eulerAngles = new Vector3(0, 0, Mathf.MoveTowardsAngle(transform.eulerAngles.z, 0, Time.deltaTime * 150));
	}
}
