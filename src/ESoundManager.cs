/*
 * Reuses pooled sources. Each request drops destroyed entries, takes the first source not playing,
 * and creates one only when all are busy. A looped source stays busy until stopped.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays sounds through pooled sources that live across scenes. Effects use masterVolume; a looped
/// sound's volume is set by its caller.
/// </summary>
public static class ESoundManager
{
	public static float masterVolume = 1f;

	private static List<EPooledSound> pool = new List<EPooledSound>();

	public static void playSound(string path)
	{
		// The effect's clip is loaded by its Resources path on each call.
		AudioSource source = GetFreeSound().audio;
		source.clip = Resources.Load<AudioClip>(path);
		source.volume = masterVolume;
		source.loop = false;
		source.Play();
	}

	public static EPooledSound LoopSound(AudioClip clip)
	{
		EPooledSound sound = GetFreeSound();
		sound.audio.clip = clip;
		sound.audio.loop = true;
		sound.audio.Play();
		return sound;
	}

	/// <summary>
	/// Stops every pooled source holding the clip, not just the first.
	/// </summary>
	public static void StopSound(AudioClip clip)
	{
		foreach (EPooledSound sound in pool)
		{
			if (sound != null && sound.audio.clip == clip)
			{
				sound.audio.Stop();
			}
		}
	}

	private static EPooledSound GetFreeSound()
	{
		// Destroyed sources are removed first, so the search below never touches them.
		pool.RemoveAll(sound => sound == null);
		EPooledSound free = pool.Find(sound => !sound.audio.isPlaying);
		if (free == null)
		{
			// The new source carries EPooledSound, whose Awake keeps it across scene loads.
			free = new GameObject("EPooledSound", typeof(AudioSource), typeof(EPooledSound)).GetComponent<EPooledSound>();
			pool.Add(free);
		}
		return free;
	}
}
