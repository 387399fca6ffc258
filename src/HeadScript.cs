using UnityEngine;

public class HeadScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Runs after Update so it overrides other rotations, pulling the head upright at 600
		// degrees per second.
		transform.eulerAngles = new Vector3(0, 0, Mathf.MoveTowardsAngle(transform.eulerAngles.z, 0, Time.deltaTime * 600));
	}
}
