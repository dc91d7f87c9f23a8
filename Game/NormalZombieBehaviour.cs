/*
 * Requires a ZombieBehaviour but adds no behaviour of its own.
 */
using UnityEngine;

[RequireComponent (typeof (ZombieBehaviour))]
public class NormalZombieBehaviour : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}
}
