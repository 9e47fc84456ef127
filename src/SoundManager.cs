using UnityEngine;

/// <summary>
/// Plays the named clips: one-shots on the button source, music looping on the BGM source. It is
/// kept across scene loads.
/// </summary>
public class SoundManager : MonoBehaviour {
    public static SoundManager Instance;

    public AudioSource btnAudioSource;
    public AudioSource bgmAudioSource;
    public AudioClip[] clips;

    void Awake() {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    AudioClip Clip(string name) {
        return System.Array.Find(clips, c => c.name == name);
    }

    public void PlayAudio(string name) {
        btnAudioSource.PlayOneShot(Clip(name));
    }

    public void PlayBGM(string name) {
        bgmAudioSource.clip = Clip(name);
        bgmAudioSource.loop = true;
        bgmAudioSource.Play();
    }

    public void StopBGM() {
        bgmAudioSource.Stop();
    }
}
