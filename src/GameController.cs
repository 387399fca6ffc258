/*
 * Holds the shared game state and drives each round: setting isPlaying true resets score, pipes,
 * explosions and menus, while setting it false shows the menus and rearms a short tap delay.
 * Update forwards taps to the active bird once that delay runs out, and spawns explosions around a
 * deactivated bird while explosionsCount lasts.
 */
using UnityEngine;

public class GameController : MonoSingletonPersistent<GameController> {
	
	// Only set these in the editor
	public GameObject pipes;
	public GameObject playButton;
	public GameObject explosion;
	public GameObject gameoverMenu;
	public GameObject tap;
	public GameObject logo;
	public int explosionsCount{get;set;}
	
	// Everything below here is set in script but can be viewd in editor
	public BirdScript ActiveBird;
	public NumberLabel scoreLabel;
	public NumberLabel gameoverScore;
	public NumberLabel gameoverBestScore;
	private int _score;
	public int score{
		get{
			return _score;
		}
		set{
			_score = value;
			scoreLabel.value = _score;
			gameoverScore.value = _score;
		}
	}
	private int _bestScore = -1;
	public int bestScore{
		get{
			// -1 marks the best score as not yet loaded; the first read goes through the setter,
			// which loads the stored value from PlayerPrefs, writes it back and updates the label.
			if(_bestScore == -1)
			   bestScore = PlayerPrefs.GetInt("bestScore");
			return _bestScore;
		}
		set{
			_bestScore = value;
			PlayerPrefs.SetInt("bestScore", _bestScore);
			gameoverBestScore.value = _bestScore;
		}
	}
	private bool _isPlaying = false;
	public bool isPlaying
    {
		get{
			return _isPlaying;
		}
        set
        {
			// Should reset all the game stuff
			_isPlaying = value;
			if(_isPlaying)
			{
				score = 0;
				ActiveBird.transform.position = new Vector3(ActiveBird.transform.position.x, 0, ActiveBird.transform.position.z);
				// Only objects whose names start with "Pipe(" are destroyed, so other
				// RepeatResource objects stay.
				foreach(RepeatResource r in FindObjectsOfType(typeof(RepeatResource)))
					if(r.name.StartsWith("Pipe("))
					   Destroy(r.gameObject);
				foreach(ExplosionScript r in FindObjectsOfType(typeof(ExplosionScript)))
					if(r.name.StartsWith("Explosion("))
						Destroy(r.gameObject);
				GameObject created = (GameObject)Instantiate(pipes);
				created.SetActive(true);
				ActiveBird.gameObject.SetActive(true);
				gameoverMenu.SetActive(false);
				playButton.SetActive(false);
				tap.SetActive(true);
				logo.SetActive(false);
			}
			else
			{
				playButton.SetActive(true);
				gameoverMenu.SetActive(true);
				hasTappedTheScreen = false;
				// Taps in the first 0.15 seconds of the next round are ignored, since this
				// countdown only runs while playing.
				tapdelay = 0.15f;
			}
		}
	}
	
	public bool hasTappedTheScreen = false;
	
	// Use this for initialization
	void Start () {
		
	}
	float tapdelay = 0.5f;
	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(gameoverMenu.activeSelf)
			{
				gameoverMenu.SetActive(false);
				logo.SetActive(true);
			}
			else if(logo.activeSelf)
			   Application.Quit();
		}
		
		if(isPlaying)
		{
			tapdelay -= Time.deltaTime;
			if(tapdelay < 0)
				if(Input.GetMouseButtonDown(0))
				{
					if(!hasTappedTheScreen)
						hasTappedTheScreen = true;
					ActiveBird.Click();
					audio.Play();
				}
		}
		if(ActiveBird != null)
			if(!ActiveBird.gameObject.activeSelf)
				if(explosionsCount > 0 && Random.Range(0, 100) > 80)
					{
						explosionsCount--;
						GameObject exp = (GameObject)Instantiate(explosion);
						exp.transform.position = ActiveBird.transform.position + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), -5);
						exp.SetActive(true);
					}
	}
}
