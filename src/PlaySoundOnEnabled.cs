/*
 * Plays the attached AudioSource each time the object is enabled, but only while a SoundManager
 * exists and reports soundActive.
 */
using com.garlator;
using UnityEngine;

public class PlaySoundOnEnabled : MonoBehaviour 
{
	private AudioSource theAudioToPlay;

	void Awake () 
	{
		theAudioToPlay = GetComponent<AudioSource>();
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	void OnEnable()
	{
		if(theAudioToPlay != null && theAudioToPlay.isActiveAndEnabled)
		{
			if(SoundManager.instance != null && SoundManager.instance.soundActive)
			{
				theAudioToPlay.Play();
			}
		}
	}
}
