/*
 * Sets its ZombieBehaviour to the Recover type and has the zombie's attribute recover blood every
 * frame.
 */
using UnityEngine;

[RequireComponent (typeof (ZombieBehaviour))]
public class RecoveryZombieBehaviour : MonoBehaviour {
	
	ZombieBehaviour _baseBehaviour;
	
	void Start () {
		_baseBehaviour = GetComponent<ZombieBehaviour>();
		_baseBehaviour.type = ZombieData.ZombieType.Recover;
	}
	
	void Update () {
		_baseBehaviour._attribute.RecoverBlood();
	}
}
