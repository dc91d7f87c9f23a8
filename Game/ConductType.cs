/*
 * Four conduct kinds, with None as value zero, the enum's default.
 */
using UnityEngine;

public enum ConductType
{
	None,
	UnlockGun,
	BuyCar,
	DisCountCar
}
