/*
 * Plays the hit, game-over and music clips from Audios slots 0, 1 and 2, gated by the saved
 * "sound" preference, where 0 means on and any other value means off; Sound flips that preference,
 * swaps the icon and stops or restarts the music.
 */
using UnityEngine;

public class Soundmanager : MonoBehaviour {

	public AudioSource[] Audios;
	public UISprite SoundSprite;
	void Start () 
	{
		// A missing key is saved as 0, so sound starts on and the sprite keeps its scene default.
		if(PlayerPrefs.HasKey("sound") == true) 
		{
			if(PlayerPrefs.GetInt("sound") == 0) 
			{
				SoundSprite.spriteName = "sound";
			}
			else
			{
				SoundSprite.spriteName = "sound off";
			}
		}
		else
		{
			PlayerPrefs.SetInt("sound",0);
		}
		PlayMusic ();
	}

	public void PlayHitSound()
	{
		if(PlayerPrefs.GetInt("sound") == 0) 
		{
			Audios[0].Play ();
		}
	}
	public void PlayGameoverSound()
	{
		if(PlayerPrefs.GetInt("sound") == 0) 
		{
			Audios[1].Play ();
		}
	}
	public void PlayMusic()
	{
		if(PlayerPrefs.GetInt("sound") == 0) 
		{
			Audios[2].Play ();
		}
	}
	public void StopMusic()
	{
		Audios[2].Stop ();
	}
	void Sound()
	{
		if(PlayerPrefs.GetInt("sound") == 0) 
		{
			PlayerPrefs.SetInt("sound",1);
			SoundSprite.spriteName = "sound off";
			StopMusic();
		}
		else
		{
			PlayerPrefs.SetInt("sound",0);
			SoundSprite.spriteName = "sound";
			PlayMusic();
		}
	}
}
