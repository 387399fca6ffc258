/*
 * A dropped object falls until it hits the ground or a pipe, then turns kinematic and rides along
 * with what it hit at a fixed offset, destroying itself once that object is gone.
 */
using UnityEngine;

public class DropItem : MonoBehaviour {

	Transform followingObject;
	Vector3 offset = Vector3.zero;
	
	public void Update()
	{
		if(rigidbody.isKinematic) // hit something
		{
			if(followingObject == null) // destroyed something
			{
				Destroy(gameObject);
				return;
			}
			transform.position = followingObject.position + offset;
		}
	}
	
	
	public void OnCollisionEnter (Collision collision)
    {
		if(collision.collider.gameObject.name == "GroundCollider" || collision.collider.gameObject.name == "upper pipe" || collision.collider.gameObject.name == "bottom pipe")
		{
			rigidbody.isKinematic = true;
			followingObject = collision.collider.transform;
			offset = transform.position - followingObject.position;
		}
	}
}
