/*
 * Plays clips from Resources through two AudioSources on one persistent object. The BGM type
 * replaces and restarts its source's clip, while other types add one-shot sounds on their source.
 * Loaded clips are cached by the exact name passed in.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlSoundManager : MonoBehaviour {
    private static BlSoundManager m_instance;

    private Dictionary<string, AudioClip> m_clipCache = new Dictionary<string, AudioClip>();
    private AudioSource[] m_sourceArray = new AudioSource[2];

    public static BlSoundManager Instance {
        get {
            if (m_instance == null) {
                // There is no scene lookup: the object is made on first access. Unity runs Awake
                // inside AddComponent, so the sources exist before Instance returns.
                GameObject managerObject = new GameObject("BlSoundManager");
                DontDestroyOnLoad(managerObject);
                m_instance = managerObject.AddComponent<BlSoundManager>();
            }
            return m_instance;
        }
    }

    // One source per BlAudioSource.Type.
    private void Awake() {
        for (int i = 0; i < m_sourceArray.Length; i++) {
            m_sourceArray[i] = gameObject.AddComponent<AudioSource>();
        }
    }

    // The clip is Resources/<file name without extension>; a missing clip plays nothing.
    public void Play(BlAudioSource.Type type, string fileName, float volume = 1, bool loop = false, float pitch = 1) {
        AudioClip clip;
        if (m_clipCache.TryGetValue(fileName, out clip) == false) {
            clip = Resources.Load<AudioClip>(System.IO.Path.ChangeExtension(fileName, null));
            // A failed load caches null too, so a missing name is not loaded again.
            m_clipCache[fileName] = clip;
        }
        if (clip == null) {
            return;
        }
        // The enum value is the array index, so it must be 0 or 1.
        AudioSource source = m_sourceArray[(int)type];
        source.pitch = pitch;
        if (type == BlAudioSource.Type.BGM) {
            source.clip = clip;
            source.volume = volume;
            source.loop = loop;
            source.Play();
        } else {
            source.PlayOneShot(clip, volume);
        }
    }

    public void PauseAll() {
        foreach (AudioSource source in m_sourceArray) {
            source.Pause();
        }
    }

    public void UnPauseAll() {
        foreach (AudioSource source in m_sourceArray) {
            source.UnPause();
        }
    }
}
