/*
 * Sets the ZombieBehaviour on the same object to the Miss type when it starts.
 */
using UnityEngine;

[RequireComponent (typeof (ZombieBehaviour))]
public class MissZombieBehaviour : MonoBehaviour {
	
	ZombieBehaviour _baseBehaviour;
	
	void Start () {
		_baseBehaviour = GetComponent<ZombieBehaviour>();
		_baseBehaviour.type = ZombieData.ZombieType.Miss;
	}
}
