/*
 * Keeps a pool of named Sound objects, each on a child GameObject whose clip path comes from
 * Localization under the sound ID. AddSound creates and registers a sound. The per-sound methods
 * look it up through GetInstance and do nothing when it is missing, while the listener methods set
 * the global volume. Awake adds the AudioListener, so a subclass that overrides Awake gets no
 * listener unless it calls base.Awake.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// if I don't define a sound-manager-base, all sound-systems must define GetInstance() on their own.
/// As a base-class, that is not necessary.
/// A sound-manager would still have to extend this class though. 
/// </summary>
public class SoundManagerBase : MonoBehaviour {

    /// <summary>
    /// Maps each sound ID to its Sound; AddSound rejects duplicate IDs, so each ID has at most one
    /// entry.
    /// </summary>
    private Dictionary<string, Sound> _sounds = new Dictionary<string, Sound>();

    public AudioListener listener { get; set; }


    protected virtual void Awake() {
        listener = gameObject.AddComponent<AudioListener>();
    }

    /// <summary>
    /// Returns null for a duplicate ID before creating anything, and destroys the new object before
    /// returning null when the Localization lookup or the clip load fails; the callback runs only
    /// on success, after registration.
    /// </summary>
    public Sound AddSound(string _soundID, Action<Sound> _actionOnSound = null) {

        // Error checking.
        if (_sounds.ContainsKey(_soundID)) {
            Debug.Log("Error, another sound with ID " + _soundID + " already exists!");
            return null;
        }

        // Passing typeof(Sound) gives the new object a Sound component, which is fetched next;
        // parenting keeps the object under this manager.
        GameObject soundGameObject = new GameObject("Sound " + _soundID, typeof(Sound));
        soundGameObject.transform.parent = this.transform;
        Sound sound = soundGameObject.GetComponent<Sound>();
        if (sound == null) return null;
        
        
        // The sound ID works as a Localization key whose value is the Resources path of the clip.
        var path = Localization.GetInstance().GetValue(_soundID);
        if (path == null) {
            Debug.Log("Error, sound ID " + _soundID + " not found in localization!");
            Destroy(soundGameObject);
            return null;
        }

        sound.clip = Resources.Load(path) as AudioClip;
        if (sound.clip == null) {
            Debug.Log("Error, invalid path to sound " + path);
            Destroy(soundGameObject);
            return null;
        }
        

        // Default settings.
        AudioSource source = sound.source;
        // Resets the source so the sound plays once, unmuted and at full volume, and only when
        // Play is called.
        if (source != null) {

            source.playOnAwake  = false;
            source.mute         = false;
            source.loop         = false;
            source.volume       = 1.0f;
        }

        // Add sound to our pool.
        _sounds.Add(_soundID, sound);

        // Invoke callback
        if (_actionOnSound != null) _actionOnSound(sound);

        return sound;
    }

    /// <summary>
    /// Logs and returns null for a null or unknown ID; the null check comes first because a
    /// Dictionary lookup throws on a null key.
    /// </summary>
    public Sound GetInstance(string _soundID) {

        if (_soundID == null) {
            Debug.Log("Error, null soundID is not valid ID!");
            return null;
        }

        if (_sounds.ContainsKey(_soundID)) {

            return _sounds[_soundID];
        }

        Debug.Log("Error, sound " + _soundID + " not found in collection!");
        return null;
    }

    // Instance methods.
    public virtual void Play(string _soundID) {

        Sound sound = GetInstance(_soundID);
        if(sound != null) sound.Play();
    }

    /// <summary>
    /// An unknown ID returns false, so it looks the same as a stopped sound.
    /// </summary>
    public bool IsPlaying(string _soundID) {

        Sound sound = GetInstance(_soundID);
        if (sound != null) return sound.IsPlaying();

        return false;
    }

    public void Stop(string _soundID) {

        Sound sound = GetInstance(_soundID);
        if (sound != null) sound.Stop();        
    }

    public void SetVolume(string _soundID, float _volume) {

        Sound sound = GetInstance(_soundID);
        if (sound != null) sound.SetVolume(_volume);
    }

    public void SetPitch(string _soundID, float _pitch) {

        Sound sound = GetInstance(_soundID);
        if (sound != null) sound.SetPitch(_pitch);
    }


    // Listener-based methods
    public void SetListenerVolume(float _volume) {

        // Sets the global AudioListener volume, which affects every sound; input is clamped to
        // 0..1, so 1.5 becomes 1 and -0.2 becomes 0.
        AudioListener.volume = Mathf.Clamp01(_volume);
    }

    public void Mute(bool _status) {

        // Unmuting sets the volume to 1, not back to any earlier listener volume.
        SetListenerVolume(_status ? 0.0f : 1.0f);
    }
}
