/*
 * Scrolls an object left and, once it passes cloneAt, clones it once so the strip repeats, placing
 * the clone width plus xffset to the right; the object is destroyed after passing deleteAt. With
 * forceYToStartAtZero each clone also adds a point and gets a random height that widens as the
 * score grows.
 */
using UnityEngine;

public class RepeatResource : MonoBehaviour {
	public float speed = 1;
	
	public float xffset = -1;
	public float deleteAt = -2;
	public float width = -1;
	public float randomY;
	public bool forceYToStartAtZero;
	public bool addScore;
	public float cloneAt;
	public bool hasBeenCloned = false;
	
	// Use this for initialization
	void Start () {
		if(renderer != null)
			width = renderer.bounds.size.x;
	}
	
	// Update is called once per frame
	void Update () {
		
		float push = (MonoSingletonPersistent<GameController>.GetInstance().score) / 10f;
		if(MonoSingletonPersistent<GameController>.GetInstance().isPlaying || MonoSingletonPersistent<GameController>.GetInstance().hasTappedTheScreen || !addScore)
		{
			// Scoring objects wait for the first tap; the others stop once the bird is
			// deactivated.
			if(addScore && !MonoSingletonPersistent<GameController>.GetInstance().hasTappedTheScreen)
				return;
			if(MonoSingletonPersistent<GameController>.GetInstance().ActiveBird == null)
				return;
			if(!addScore && !MonoSingletonPersistent<GameController>.GetInstance().ActiveBird.gameObject.activeSelf)
				return;
			transform.position = transform.position + new Vector3(-1.5f * speed * Time.deltaTime, 0, 0);
		}
			
		if(!hasBeenCloned)
			if(transform.position.x < cloneAt)
			{
			RepeatResource clone = ((GameObject)Instantiate(this.gameObject)).GetComponent<RepeatResource>();
				
				hasBeenCloned = true;
				if(forceYToStartAtZero)
					MonoSingletonPersistent<GameController>.GetInstance().score ++;
				Vector3 posn = clone.transform.position;
				posn.x += width + xffset;
				if(forceYToStartAtZero)
					posn.y = 0;
				if(forceYToStartAtZero)
				{
					// At score 30, push is 3, so the clone moves 0.5 closer and its height range
					// widens by 0.2 on each side.
					posn.x -= Mathf.Clamp(push, 0, 0.5f);
					posn.y += Random.Range(-randomY + Mathf.Clamp(-push / 5, -0.2f, 0), randomY + Mathf.Clamp(push / 5, 0, 0.2f));
				}
				clone.transform.position = posn;
				// Each pass removes at most one child named Sickle and one named Hammer, so up to
				// ten of each are stripped from the clone.
				for(int i = 0; i < 10; i++)
				{
					Transform sickle = clone.transform.Find("Sickle");
					Transform hammer = clone.transform.Find("Hammer");
					if(sickle != null)
						DestroyImmediate(sickle.gameObject);
					if(hammer != null)
						DestroyImmediate(hammer.gameObject);
				}
			}
		if(transform.position.x < 0 - width + deleteAt)
			Destroy(gameObject);
	}
}
