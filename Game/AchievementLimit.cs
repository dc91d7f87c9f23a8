/*
 * Three achievement limit kinds, with values fixed explicitly at zero, one and two.
 */
using UnityEngine;

public enum AchievementLimit
{
	EndLess = 0,
	NoWeapon = 1,
	Scene = 2
}
