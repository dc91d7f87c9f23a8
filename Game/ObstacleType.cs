/*
 * Five obstacle kinds, numbered zero to four in declared order.
 */
using UnityEngine;

public enum ObstacleType
{
	TYPE_A,
	TYPE_B,
	TYPE_C,
	TYPE_D,
	TYPE_E
}
