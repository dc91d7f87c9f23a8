/*
 * Three end kinds, numbered zero to two in declared order.
 */
using UnityEngine;

public enum GameEndType
{
	MissionComplete,
	MissionFailed,
	Endless
}
