using UnityEngine;

/// <summary>
/// Plays the button sounds. Each scene has one, and the scripts reach it through instance.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	public AudioSource audioSource;

	public AudioClip genralButtonSound;

	public AudioClip humanHitButtonSound;

	void Awake () {
		instance = this;
	}

	public void playGenralButtonSound()
	{
		audioSource.PlayOneShot (genralButtonSound);
	}

	public void playHumanHitButtonSound()
	{
		audioSource.PlayOneShot (humanHitButtonSound);
	}
}
