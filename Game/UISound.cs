/*
 * Plays UI sound clips by name through the required AudioSource. Awake builds the name-to-clip
 * lookup from the clips array.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class UISound : SingletonMonoBehaviour<UISound>{
	
	private AudioSource _audioSource;
	public AudioClip[] clips;
	
	private Dictionary<string, AudioClip> _clipsMap;
	
	void Awake () {
		_audioSource = audio;
		_clipsMap = new Dictionary<string, AudioClip>();
		foreach(AudioClip clip in clips){
			// Dictionary.Add throws if two clips share a name, so clip names must be unique.
			_clipsMap.Add(clip.name, clip);
		}
	}
	
	public void Play(string name)
	{
		// An unknown name is logged as an error and nothing is played.
		if(_clipsMap.ContainsKey(name) == false){
			Debug.LogError(name);
			return;
		}
		
		_audioSource.PlayOneShot(_clipsMap[name]);
	}
}
