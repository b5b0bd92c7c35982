/*
 * Plays short UI sound effects on one AudioSource and toggles global audio on and off. The on/off
 * choice is stored under "music" in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour 
{
	public Image 		 _soundToggleImage;
	public AudioClip 	 buttonClick;
	public AudioClip     errorSound;
	public AudioClip     nextLevelSound;
	public Sprite        toggleOff;
	public Sprite	 	 toggleOn;
	AudioSource 		 _sound;
	int					 _musicState;

	void Awake()
	{
		_sound = GetComponent<AudioSource>();
		_musicState = PlayerPrefs.GetInt ("music", 1);
		// Applies the stored setting at startup without a click sound. Because muteSound inverts
		// _musicState, the next button click toggles the setting.
		OnSoundButtonClick (true);
	}

	public void OnSoundButtonClick(bool fromAwake = false)
	{
		if (!fromAwake)
		{
			playSound (0);
		}
		if (_musicState == 0)
		{
			_soundToggleImage.sprite = toggleOff;
			muteSound (true);
		}
		else if (_musicState == 1) 
		{
			_soundToggleImage.sprite = toggleOn;
			muteSound (false);
		}
	}

	public void muteSound(bool isMuted)
	{
		if (isMuted) 
		{
			AudioListener.volume = 0.0f;
			PlayerPrefs.SetInt ("music", 0);
			// The state is set to the opposite of the mode just applied, so the next
			// OnSoundButtonClick switches back. Muting stores 0 and leaves the state at 1, so the
			// next click unmutes.
			_musicState = 1;
		}
		else if (!isMuted) 
		{			
			AudioListener.volume = 1.0f;
			PlayerPrefs.SetInt ("music", 1);
			_musicState = 0;
		}
	}

	public void playSound(int whichSound)
	{
		// 0 plays the button click, 1 the error sound and 2 the next-level sound; any other value
		// plays nothing.
		switch (whichSound) 
		{
			case 0:
				_sound.clip = buttonClick;	
				_sound.Play ();
				break;
			case 1:
				_sound.clip = errorSound;	
				_sound.Play ();
				break;
		    case 2:
				_sound.clip = nextLevelSound;	
				_sound.Play ();
				break;
		}
	}
}
