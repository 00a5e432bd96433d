/*
 * Plays the AudioSource on this GameObject each time the Button on the same object is clicked.
 * Both components are looked up once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSound : MonoBehaviour
{

    private AudioSource _audioSource;

	// Use this for initialization
	void Start () {
	    _audioSource = GetComponent<AudioSource>();
        GetComponent<Button>().onClick.AddListener(() =>
        {
            PlaySound();
        });
	}

    private void PlaySound()
    {
        _audioSource.Play();
    }
	
}
