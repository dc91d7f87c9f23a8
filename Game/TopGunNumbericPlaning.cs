/*
 * Stores upgrade tables for eight parts, one row each, plus small two-value stat arrays; nothing
 * is computed. In upgradeCost and finishNowCost each row is ten pairs flattened into twenty ints,
 * so step k reads entries 2k and 2k+1, and in every pair one slot is zero. upgradeTime rows have
 * ten values, one per step.
 */
using UnityEngine;

/// <summary>
/// Example: row 1 of upgradeCost gives {0, 9} for step 0 and {0, 195} for step 9, while row 0 gives
/// {1260, 0} and {45660, 0}; each part keeps its nonzero cost in the same column at every step.
/// </summary>
public class TopGunNumbericPlaning {

	
	//熟练度 升级花费
	//01升级要花 0coin 9
	public static int[][] upgradeCost = new int[][] {
		new int[]{1260,0,  2890,0 ,	3820,0,	5540,0,	8330,0,	12400,0,	17950,0,	25230,0,	34340,0,	45660,0},//0
		new int[]{0 , 9, 0 , 10, 0	,	14,0,		22,0,		33,0,		51,0,		75,0,		106,0,		145,0,		195},//1
		new int[]{3420,0  , 4720,0,	7390,0,		11540,0,	17580,0,	25690,0,	36100,0,	49170,0,	64900,0,	83930,0},//2
		new int[]{0, 14, 0, 16,	0	,	23,0,		32,0,		46,0,		68,0,		98,0,		136,0,		184,0,		245},//3
		new int[]{0, 4,0, 5,	0	,	10,0,		17,0,		30,0,		49,0,		77,0,		115,0,		163,0,		227},//4
		new int[]{0, 9,0, 10,	0	,	15,0,		23,0,		35,0,		54,0,		80,0,		114,0,		156,0,		211},//5
		new int[]{0, 29, 0, 28, 0	,	35,0,		44,0,		61,0,		87,0,		123,0,		170,0,		229,0,		305},//6
		new int[]{2170, 0, 2840,0, 4340,0,		6780,0,		10460,0,	15510,0,	22110,0,	30510,0,	40730,0,	53180,0}//7
	};
	//11 01 23 33 45 44 53 11
	//1s 3s 6s 10s15s 21s28s36s 45 s  55s    1->2 冷却时间
	public static int[][] finishNowCost = new int[][]{
		new int[]{0, 1 ,0 ,3,0,6,0, 10,0  ,15,0,21,0,	28,0,36,0,45,0,55},//0
		new int[]{0, 1 ,0 ,2,0,3,0, 5,0  ,8,0,11,0,	14,0,18,0,23,0,28},//1
		new int[]{0, 1 ,0 ,1,0,2,0, 4,0  ,7,0,10,0,	13,0,17,0,22,0,27},//2
		new int[]{0, 1 ,0 ,1,0,2,0, 4,0  ,6,0,8,0,	11,0,14,0,17,0,20},//3
		new int[]{0, 1 ,0 ,1,0,1,0, 2,0  ,4,0,5,0,	7,0,9,0,11,0,14},//4
		new int[]{0, 1 ,0 ,1,0,1,0, 2,0  ,4,0,5,0,	7,0,9,0,11,0,14},//5
		new int[]{0, 1 ,0 ,1,0,2,0, 4,0  ,6,0,8,0,	11,0,14,0,17,0,20},//6
		new int[]{0, 1 ,0 ,1,0,1,0, 2,0  ,4,0,5,0,	7,0,9,0,11,0,14}//7
	};
	//2级-10级升级消耗时间
	public static int[][] upgradeTime = new int[][]{
		new int[]{60	,	180 ,	420,	750,	1400,	1800,	2700,	4000,	6000,		18000},		//Body
		new int[]{30	,		85	,200,		360,	690,	890,	1300,	2000,	2900,		8200},		//cooler
		new int[]{20	,		55	,120,		215,	390,	500,	750,	1100,	1650,		4900},		//burn
		new int[]{18	,		55	,130,		220,	425,	545,	820,	1200,	1800,		5400},		//jayde
		new int[]{10	,		35	,80,			145,	275,	355,	530,	790,	1200,		3550},		//Elect
		new int[]{10	,		35	,80,			145,	275,	355,	530,	790,	1200,		3550},		//sniper
		new int[]{18	,		55	,130,		220,	425,	545,	820,	1200,	1800,		5400},		//thorn
		new int[]{10	,		40	,90,			170,	315,	410,	615,	900,	1400,		4100}		//cool
	};


//each time
	public static int[] bulletCapacity = new int[]{100,10};
	public static int[] overHeated = new int[]{30 , 2};

	public static int[] powers = new int[]{70,7};

	/// <summary>
	/// Holds floats, unlike the int pairs beside it, so fractional values such as 0.25 keep their
	/// precision.
	/// </summary>
	public static float[] fireRate = new float[]{1, 0.25f};

	//power  time
	public static float[] burn = new float[]{0 , 0.05f , 50,	10};
	//1.1  0.1
	public static float[] Electr = new float[]{0 , 0.05f , 1, 0.1f};
	//1.1
	public static float[] headShoot = new float[]{0 , 0.02f};
	public static float[] cool = new float[]{20 , 0.5f};
	public static float[] thorn = new float[]{50,	15};
}
