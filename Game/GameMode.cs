/*
 * Two modes, with MISSION as value zero, the enum's default.
 */
using UnityEngine;

public enum GameMode
{
	MISSION,
	ENDLESS
}
