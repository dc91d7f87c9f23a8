/*
 * Economy constants; Global.AddKilledZombie indexes CoinsPerZombie by zombie level (0 to 9).
 */
using UnityEngine;


public static class EconomicData
{	
	public static readonly int[] CoinsPerZombie = new int[] { 7, 10, 13, 15, 19, 22, 26, 29, 30, 32 };
	public const int GloryPerNitro = 3;
	public const int GloryPerShock = 3;
	public static readonly int[] bloodAddCost = new int[] {2,5,10};
}
