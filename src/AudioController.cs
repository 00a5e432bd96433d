/*
 * Plays two serialized clips through one shared AudioSource. Each play call swaps the clip on that
 * source, so it cuts off any sound still playing.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public AudioSource AudioScource;
    [SerializeField]
    private AudioClip CarPointCollectedSound;
    [SerializeField]
    private AudioClip CarUnlockedSound;
	// Use this for initialization
	void Start ()
	{
	    // Keeps these sounds audible while GameController sets AudioListener.volume to 0 for the
	    // unlock window.
	    AudioScource.ignoreListenerVolume = true;
	}

    public void PlayCarPointCollectedSound()
    {
        AudioScource.clip = CarPointCollectedSound;
        AudioScource.Play();
    }

    public void PlayCarUnlockedSound()
    {
        AudioScource.clip = CarUnlockedSound;
        AudioScource.Play();
    }
}
