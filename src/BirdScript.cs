using UnityEngine;

public class BirdScript : MonoBehaviour {

	private float forceY; // starts as 0

	public Transform fire;
	private float speedFactor = 3;

	public GameObject explosion;
	GameObject objectsToDrop;

	// Use this for initialization
	void Start () {
		objectsToDrop = GameObject.Find("objects to drop");
	}
	
	// Update is called once per frame
	void Update () {
		if(MonoSingletonPersistent<GameController>.GetInstance().isPlaying)
			if(MonoSingletonPersistent<GameController>.GetInstance().hasTappedTheScreen)
			{
				explosion.SetActive(false);
				// Upward speed is capped at 0.75 per unit of speedFactor, while falling speed grows
				// until forceY stops at about -1.85.
				transform.position = transform.position + new Vector3(0, Mathf.Clamp(forceY, -100, 0.75f) * Time.deltaTime * speedFactor, 0);
				// never go up above 2.9!
				transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, -5, 2.9f), transform.position.z);
				
				// Rotate depending on forceY
				float targetAngle = Mathf.Clamp(forceY + 0.85f, -100, 0.65f) * 55;
				transform.eulerAngles = new Vector3(0, 0, Mathf.MoveTowardsAngle(transform.eulerAngles.z, targetAngle, Time.deltaTime * 400));
				
						if(forceY > -1.85f)
							forceY -= speedFactor * Time.deltaTime * 1.25f;
			}
		// Do small fire above the engins of the rocket
		    Vector3 newScale = fire.localScale;
			// Flame length tracks forceY but never drops below a random flicker between 0 and
			// 0.75.
			newScale.y = Mathf.Clamp(forceY * 3, Random.Range(0, 0.75f), 1000);
			fire.localScale = newScale;
	}
	/// <summary>
	/// A tap sets upward force outright rather than adding to it, and about one tap in five drops a
	/// random child of "objects to drop".
	/// </summary>
	public void Click()
	{
		forceY = 1.25f;
		if(Random.Range(0, 100) > 80)
		{
			GameObject created = (GameObject)Instantiate(objectsToDrop.transform.GetChild(Random.Range(0, objectsToDrop.transform.childCount)).gameObject);
			created.transform.position = transform.position;
			created.SetActive(true);
		}
	}
	
	/// <summary>
	/// Any trigger hit ends the round, queues five explosions, saves a new best score and hides the
	/// bird.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		MonoSingletonPersistent<GameController>.GetInstance().isPlaying = false;
		MonoSingletonPersistent<GameController>.GetInstance().explosionsCount = 5;
		
		if(MonoSingletonPersistent<GameController>.GetInstance().score > MonoSingletonPersistent<GameController>.GetInstance().bestScore)
			MonoSingletonPersistent<GameController>.GetInstance().bestScore = MonoSingletonPersistent<GameController>.GetInstance().score;
		gameObject.SetActive(false);
	}
}
