using UnityEngine;

/// <summary>
/// One sound of the SoundManagerBase, played through its own AudioSource.
/// </summary>
public class Sound : MonoBehaviour {

	public AudioSource source { get; private set; }

	public AudioClip clip {
		get { return source.clip; }
		set { source.clip = value; }
	}

	void Awake() {
		source = gameObject.AddComponent<AudioSource>();
	}

	public void Play() {
		source.Play();
	}

	public bool IsPlaying() {
		return source.isPlaying;
	}

	public void Stop() {
		source.Stop();
	}

	public void SetVolume(float _volume) {
		source.volume = _volume;
	}

	public void SetPitch(float _pitch) {
		source.pitch = _pitch;
	}
}
