/*
 * Keeps one persistent audio object that gives each Sound its own AudioSource. It plays the music
 * and the level-complete sound in 2D, plays named effects as one-shots at a world position, and
 * can fade the effect sources out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager instance;

	public float m_volume;

	public Sound[] sounds;
	private void Awake()
	{
		

		if (instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}

		foreach (Sound s in sounds)
		{
			s.source = gameObject.AddComponent<AudioSource>();
			s.source.clip = s.clip;
			s.source.loop = s.loop;
			s.source.spatialBlend = 1f; //Life 3d sound
		}

		//Desactivate 3D for music
		sounds[0].source.spatialBlend = 0f; //music
		sounds[10].source.spatialBlend = 0f; //level complete

		//Donne le son
		m_volume = Between_Scene_Values.m_saved_data.m_sound_level;
		Play_Music();
	}

	public void Play(string sound, Vector3 p_world_position)
	{
		Sound s = System.Array.Find(sounds, item => item.name == sound);

		if (s == null)
		{
			Debug.LogWarning("Sound: " + sound + " not found!");
			return;
		}
		// PlayClipAtPoint uses a temporary source, so later changes to m_volume don't affect clips
		// already playing; the volume is the sound's own level times the global level.
		AudioSource.PlayClipAtPoint(s.source.clip, p_world_position, s.volume * m_volume);
		
	}

	public void Play_level_complete_sound()
	{
		Sound s = sounds[10];

		s.source.volume = s.volume * m_volume;
		s.source.pitch = s.pitch;
		s.source.Play();
	}
	
	
	public void Play_Music()
    {
		Sound s = sounds[0];
		
		s.source.priority = 256;
		s.source.volume = s.volume;
		s.source.pitch = s.pitch;
		s.source.Play();
	}

	public void Set_Music_Volume(float p_volume)
    {
		Sound s = sounds[0];
		s.source.volume = p_volume;
	}

	public void Set_Sound_Volume(float p_volume)
    {
		m_volume = p_volume;
    }

	public void Stop_Sounds()
	{
		// The loop starts at 1, so the music at index 0 keeps playing; the array must hold at
		// least 11 sounds.
		for (int i = 1; i < 11; i++)
		{
			StartCoroutine(FadeOut(sounds[i].source, 0.5f));
		}
	}

	IEnumerator FadeOut(AudioSource audioSource, float FadeTime)
	{
		float startVolume = audioSource.volume;

		while (audioSource.volume > 0)
		{
			// Unscaled time keeps the fade running when Time.timeScale is 0; a 0.5 s fade starting
			// at 0.8 drops by 1.6 per second.
			audioSource.volume -= startVolume * Time.unscaledDeltaTime / FadeTime;

			yield return null;
		}

		audioSource.Stop();
		// Restoring the volume keeps the stopped source from being silent the next time it plays.
		audioSource.volume = startVolume;
	}
}
