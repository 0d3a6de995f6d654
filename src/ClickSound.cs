/*
 * Plays this object's AudioSource from static calls and mutes or unmutes all audio through the
 * global listener volume, applying the saved sound setting at start.
 */
using UnityEngine;

public class ClickSound : MonoBehaviour {
	private static AudioSource instance = null;
	
	void Awake()
	{
		instance = GetComponent<AudioSource> ();	
	}
	void Start () {
        if (!GameSetting.getSoundOn())
        { 
            soundOff(); 
        }
	}

	public static void soundOff(){
		AudioListener.volume = 0;
	}
	public static void soundOn(){
		AudioListener.volume = 1;
	}

	internal static void play ()
	{
		// Does nothing until an instance has run Awake.
		if (instance != null) {
			instance.Play ();
		}
	}
}
