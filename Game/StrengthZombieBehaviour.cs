/*
 * Sets the ZombieBehaviour on the same object to the Strength type when it starts.
 */
using UnityEngine;

[RequireComponent (typeof (ZombieBehaviour))]
public class StrengthZombieBehaviour : MonoBehaviour {
	
	ZombieBehaviour _baseBehaviour;
	
	void Start () {
		_baseBehaviour = GetComponent<ZombieBehaviour>();
		_baseBehaviour.type = ZombieData.ZombieType.Strength;
	}
	
	void Update () {
	}
}
