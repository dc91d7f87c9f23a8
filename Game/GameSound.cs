/*
 * Singleton sound hub. At Awake it indexes the AudioSources on its own object by clip name and the
 * gunClips array by name. Play and PlayOnce then find sources by that name, and PlayGun plays gun
 * clips as one-shots on gunSource.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSound : SingletonMonoBehaviour<GameSound>
{
	
	private Dictionary<string,AudioSource> _soundsMap;
    
    public AudioSource background;
    public AudioSource gunSource;

	public AudioClip[] gunClips;
	private Dictionary<string, AudioClip> _gunClipsMap;

	void Awake()
	{
		AudioSource[] sources = GetComponents<AudioSource>();
		_soundsMap = new Dictionary<string, AudioSource>();

		foreach(AudioSource source in sources)
		{
			// Keys are clip names, so a source with no clip, or two sources with the same clip
			// name, make Awake throw.
			_soundsMap.Add(source.clip.name, source);
		}

		_gunClipsMap = new Dictionary<string, AudioClip>();

		foreach(AudioClip clip in gunClips)
		{
			_gunClipsMap.Add(clip.name, clip);
		}
	}

	public void Play(string name)
	{
		// An unknown name throws KeyNotFoundException, and so does a name passed to PlayOnce or
		// PlayGun.
		_soundsMap[name].Play();
	}

	public void PlayOnce(string name)
	{
        if (_soundsMap[name].isPlaying)
        {
            return;
        }

        _soundsMap[name].Play();
	}

    public void PlayGun(string name)
    {
        // PlayOneShot lets gun clips overlap on the one source without restarting it.
        gunSource.PlayOneShot(_gunClipsMap[name]);
    }

    public void PlayHitSide()
    {
        // Nothing plays while either side-hit sound is still playing; otherwise one of the two is
        // picked at even odds.
        if (_soundsMap["car_hitObstacle_side"].isPlaying || _soundsMap["car_hitObstacle_side_2"].isPlaying)
        {
            return;
        }

        if (UnityEngine.Random.value < 0.5f)
        {
            Play("car_hitObstacle_side");
        }
        else
        {
            Play("car_hitObstacle_side_2");
        }
    }
}
