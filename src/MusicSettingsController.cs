/*
 * Ties two sliders to the sound and music volumes saved in PlayerData and starts the looping
 * main-menu music at the saved music volume. Moving a slider stores the new value and applies it
 * at once: sound goes to the ESoundManager master volume, music to the playing loop. The music is
 * stopped when this object is destroyed.
 */
using UnityEngine;

public class MusicSettingsController : MonoBehaviour {

	public MySlider SoundSlider;
	public MySlider MusicSlider;
	public AudioClip MainMenuMusic; 

	EPooledSound music;

	void Awake()
	{
		// The sliders are set before the handlers are subscribed, so these first assignments don't
		// call back into PlayerData.
		SoundSlider.SliderValue 	= Singletone<PlayerData>.instance.SoundVolume;
		MusicSlider.SliderValue 	= Singletone<PlayerData>.instance.MusicVolume;

		SoundSlider.OnValueChanged	+= SetValueSound;
		MusicSlider.OnValueChanged	+= SetValueMusic;

		ESoundManager.masterVolume 	= Singletone<PlayerData>.instance.SoundVolume;

		music = ESoundManager.LoopSound(MainMenuMusic);
		music.audio.volume = Singletone<PlayerData>.instance.MusicVolume;

	}

	void SetValueSound(float val)
	{
		// Values at or below 0.01 snap to 0, so a handle dragged to the far left mutes fully; for
		// example, 0.008 is stored as 0.
		if (val <= 0.01) 
		{
			val = 0;
		}
		Singletone<PlayerData>.instance.SoundVolume = val;
		ESoundManager.masterVolume 				 	= Singletone<PlayerData>.instance.SoundVolume;
	}

	void SetValueMusic(float val)
	{
		if (val <= 0.01) {
			val = 0;
		}
		Singletone<PlayerData>.instance.MusicVolume = val;
		music.audio.volume = Singletone<PlayerData>.instance.MusicVolume;
	}

	void OnDestroy()
	{
		ESoundManager.StopSound(MainMenuMusic);
	}
}
