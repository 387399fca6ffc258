/*
 * Builds trigger spheres as child objects and passes their enter and exit events up to a parent.
 * AddTriggerRadius creates the child with an OnTriggerChild and a trigger SphereCollider.
 * OnTriggerChild then packs each event into a TriggerData and sends it to the parent as an
 * OnTrigger message. SendMessage uses its default options, so a parent with no OnTrigger method
 * causes an error to be logged.
 */
using UnityEngine;

namespace Triggers
{
	public class Trigger
	{
		/// <summary>
		/// Places the child at the parent's origin on the given layer, so physics layer settings
		/// decide which colliders it reacts to.
		/// </summary>
		public static GameObject AddTriggerRadius(string _name, float _radius, int _layer, Transform _parent)
		{
			GameObject triggerRadiusGameObject = new GameObject(_name);
			triggerRadiusGameObject.layer = _layer;
			triggerRadiusGameObject.transform.parent = _parent;
			triggerRadiusGameObject.transform.localPosition = Vector3.zero;
			
			// Setting parent here means Start keeps it instead of falling back to
			// transform.parent.
			OnTriggerChild triggerChild = triggerRadiusGameObject.AddComponent<OnTriggerChild>();
			triggerChild.parent = _parent;
			
			SphereCollider triggerRadiusItem = triggerRadiusGameObject.AddComponent<SphereCollider>();
			triggerRadiusItem.isTrigger = true;
			triggerRadiusItem.radius = _radius;
			return triggerRadiusGameObject;
		}

		/// <summary>
		/// Works like the overload above, but also returns the collider so the caller can change
		/// its radius or other settings later.
		/// </summary>
		public static GameObject AddTriggerRadius(string _name, float _radius, int _layer, Transform _parent, out SphereCollider _sphereCollider)
		{
			GameObject triggerRadiusGameObject = new GameObject(_name);
			triggerRadiusGameObject.layer = _layer;
			triggerRadiusGameObject.transform.parent = _parent;
			triggerRadiusGameObject.transform.localPosition = Vector3.zero;
			
			OnTriggerChild triggerChild = triggerRadiusGameObject.AddComponent<OnTriggerChild>();
			triggerChild.parent = _parent;
			
			_sphereCollider = triggerRadiusGameObject.AddComponent<SphereCollider>();
			_sphereCollider.isTrigger = true;
			_sphereCollider.radius = _radius;
			return triggerRadiusGameObject;
		}
	}

	/// <summary>
	/// Carries one trigger event: the action, the trigger sphere's object, the entering collider's
	/// object and that object's parent, and the object receiving the message.
	/// </summary>
	public class TriggerData
	{
		//Populate this class with only what is used!
		//Cleaner to start with a specified interface and work outwards
		public TriggerData(TriggerAction action, GameObject gameObject, GameObject colliderGameObject, GameObject colliderParentGameObject, GameObject parentGameObject)
		{
			this.action = action;
			this.gameObject = gameObject;
			this.colliderGameObject = colliderGameObject;
			this.colliderParentGameObject = colliderParentGameObject;
			this.parentGameObject = parentGameObject;
		}
		
		public TriggerAction action { get; set; }
		
		public GameObject gameObject { get; set; }
		public GameObject colliderGameObject { get; set; }
		public GameObject colliderParentGameObject { get; set; }		
		public GameObject parentGameObject { get; set; }
				
		public override string ToString()
		{
			return "action: " + action + "\n" + 
				   "gameObject: " + gameObject + "\n" +
				   "colliderGameObject: " + colliderGameObject + "\n" +
				   "colliderParentGameObject: " + colliderParentGameObject + "\n" +
				   "parentGameObject: " + parentGameObject;
		}
	}

	public class OnTriggerChild : MonoBehaviour 
	{	
		public Transform parent;
		
		/// <summary>
		/// Falls back to the transform's parent when no parent was set, for example when the
		/// component is added by hand rather than through AddTriggerRadius.
		/// </summary>
		void Start()
		{
			if(parent == null)
			{
				parent = transform.parent;
			}
		}
	
		//When a collider enters trigger sphere, 	
		void OnTriggerEnter(Collider _collider)
		{
			Transform colliderParent = _collider.transform.parent;
			// Colliders without a parent transform are skipped, so only colliders on child objects
			// produce events.
			if(parent != null && _collider != null && colliderParent != null)
			{
				TriggerData data = new TriggerData(TriggerAction.Start, gameObject, _collider.gameObject, colliderParent.gameObject, parent.gameObject);
				// SendMessage calls OnTrigger on every component of the parent object that defines
				// it.
				parent.SendMessage("OnTrigger", data);
			}
		}
		
		//When a collider exits trigger sphere
		void OnTriggerExit(Collider _collider)
		{
			Transform colliderParent = _collider.transform.parent;
			if(parent != null && _collider != null && colliderParent != null)
			{
				TriggerData data = new TriggerData(TriggerAction.Exit, gameObject, _collider.gameObject, colliderParent.gameObject, parent.gameObject);
				parent.SendMessage("OnTrigger", data);
			}
		}
	}
}
