/*
 * Four hit kinds, with None as value zero, the enum's default.
 */
using UnityEngine;

public enum HitType
{
	None,
	LeftHit,
	MiddleHit,
	RightHit
}
