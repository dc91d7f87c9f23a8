/*
 * Flashes the Sprite on the same object. Awake makes it transparent, and Appear raises alpha to 1
 * over 0.25s, then lowers it back over the next 0.25s.
 */
using UnityEngine;
using System.Collections;

public class UnlockLight : MonoBehaviour {
	
	private Sprite _unlockLight;

	void Awake () {
		_unlockLight = GetComponent(typeof(Sprite)) as Sprite;
		_unlockLight.color = new Color(1f, 1f, 1f, 0f);
	}
	
	private	IEnumerator		Appear()
	{
		var startTime = Time.time;
		while(Time.time - startTime < 0.5f){
			if(Time.time - startTime < 0.25f){
				_unlockLight.color = new Color(1f, 1f, 1f, ((Time.time - startTime) / 0.25f));
			} else {
				// At 0.375s, alpha is 1 - 0.125/0.25 = 0.5.
				_unlockLight.color = new Color(1f, 1f, 1f, 1 - ((Time.time - startTime - 0.25f) / 0.25f));
			}
			yield return 1;
		}
	}
	
	private	void	Show()
	{
		StartCoroutine(Appear());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
