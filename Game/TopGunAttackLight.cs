/*
 * Keeps a particle flash idle at start and turns its emission on when StartFlash is called.
 */
using UnityEngine;

public class TopGunAttackLight : MonoBehaviour {
	
	void Awake () {
		particleSystem.Stop();
		particleSystem.enableEmission = false;
	}
	
	public void StartFlash (float duration) {
		particleSystem.enableEmission = true;
		particleSystem.Play();
	}
}
