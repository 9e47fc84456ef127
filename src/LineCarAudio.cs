/*
 * Plays a looping engine sound whose pitch follows the car's revs. Each frame it maps Revs between
 * pitchMin and pitchMax with the controller's ULerp, caps it at pitchMax, then scales it by a
 * per-gear multiplier and adds the offset p. OnGearChange sets that multiplier and briefly dips
 * the volume on upshifts.
 */
using UnityEngine;
using System.Collections;

public class LineCarAudio : MonoBehaviour
{

    private LineCarControl lineCarControl;

    public AudioClip m_AudioClip;
    public AudioSource source;
	float pitch;
	public float p;
    public float pitchMultiplier = 1f;
    public float pitchMin = 1f;
	public float pitchMax = 2f;
    private void Awake()
    {
        lineCarControl = GetComponent<LineCarControl>();

        SetUpEngineAudioSource(m_AudioClip);

    }

    WaitForSeconds dipTime = new WaitForSeconds(0.1f);
    // Update is called once per frame
    void Update()
    {


        pitch = lineCarControl.ULerp(pitchMin, pitchMax, lineCarControl.Revs);
        pitch = Mathf.Min(pitchMax, pitch);
        source.pitch = pitch * pitchMultiplier + p;

    }

    void SetUpEngineAudioSource(AudioClip clip)
    {

        source.playOnAwake = false;
        source.clip = clip;
        source.loop = true;

        // start the clip from a random point
        source.time = Random.Range(0f, clip.length);
        source.Play();
        // Mute state is read from stored preferences under the key Mute.
        source.mute = PreviewLabs.PlayerPrefs.GetBool("Mute");

    }

    IEnumerator DipVolume()
    {
        // The quarter drop and its restore are paired, so overlapping dips end at the original
        // volume once both finish.
        source.volume -= 1f / 4f;
        yield return dipTime;
        source.volume += 1f / 4f;
    }
    public void OnGearChange(int gear, bool up)
    {
        if (up)
        {
            // No dip on a shift up into first gear.
            if (gear != 1)
            {
                StartCoroutine(DipVolume());
            }
        }
        // Gears outside 1 to 5 keep the previous multiplier.
        switch (gear)
        {
            case 1:
                pitchMultiplier = 0.6f;
                break;
            case 2:
                pitchMultiplier = 0.75f;
                break;
            case 3:
                pitchMultiplier = 0.7f;
                break;
            case 4:
                pitchMultiplier = 0.75f;
                break;
            case 5:
                pitchMultiplier = 0.8f;
                break;
        }
    }


}
