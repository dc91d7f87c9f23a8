/*
 * Plays one of two roar clips as one-shots on the required AudioSource; PlayRoarRandom picks each
 * with equal chance.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ZombieSound : MonoBehaviour
{
	public AudioClip roar;
	public AudioClip roar2;
	
	AudioSource _audio;
	
	void Awake()
	{
		_audio = audio;
	}
	
	public void PlayRoar()
	{
		_audio.PlayOneShot(roar);
	}
	
	public void PlayRoar2()
	{
		_audio.PlayOneShot(roar2);
	}
	
	public void PlayRoarRandom()
	{
		var rand = UnityEngine.Random.value;
		if(rand < 0.5f)
			PlayRoar();
		else
			PlayRoar2();
	}
}
