/*
 * Four positions whose values are fixed at zero to three, so reordering members keeps them.
 */
using UnityEngine;

public enum HangPosition
{
	leftFront = 0,
	leftBehind = 1,
	rightFront = 2,
	rightBehind = 3
}
