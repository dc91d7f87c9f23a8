/*
 * Holds three static tables that each have 100 entries, so one index from 0 to 99 selects a row in
 * data, rewards and ZombiesInMission alike. data rows are seven ints, rewards rows are four ints,
 * and ZombiesInMission rows are two four-int arrays. Nothing here computes; readers index the
 * public arrays directly, and an index of 100 or more throws IndexOutOfRangeException.
 */
using UnityEngine;

/// <summary>
/// In data, row 0 is {8, 1, 0, 0, 0, 0, 0}, and rows 87 to 99 hold only a first value, rising from
/// 85 to 300, plus a 1 in the seventh slot of row 90; elsewhere the seventh value is 1 in rows such
/// as 20, 28 and 36 and 0 in most. In ZombiesInMission, the first array of each row sums to 100,
/// e.g. row 2 is {80, 20, 0, 0}; the second array is all zeros through row 7 (rows 0 to 4 via new
/// int[4], which the language zero-fills) and is {9, 9, 9, 9} from row 89 on.
/// </summary>
public class MissionNumbericPlaining {
	//mission0~84   主线关卡85~120 间关卡 
	// 奖励的物品数量--  0min 1max 2price
	public static int[][] data = new int[][]
	{
		new int[] {8, 1, 0,0, 0,0, 0},//0 
		new int[] {12, 1, 1, 0,0, 0,0},//1
		new int[] {15, 0,0, 0,0, 5,0},//2  x20
		new int[] {15, 0,0, 0,0, 10, 0},//3  x40
		
		new int[] {18, 2, 2, 0,0, 0,0},//4
		new int[] {20, 0,0, 1, 1,0,0},//5  g10
		new int[] {20, 0,0, 2, 2, 0,0},//6  g25
		new int[] {0,0, 0,0, 0, 12,0},//7  x75

		new int[] {25, 0,0, 5, 0, 0,0},//8 
		new int[] {0,0, 0,5, 0, 12,0},//9
		new int[] {30, 0,0, 0,0, 10, 0},//10

		new int[] {30, 4, 4, 0,0, 0,0},//11
		new int[] {0, 8, 0, 0,0, 0,0},//12
		new int[] {0,0, 0,0, 0, 15,0},//13

		new int[] {0	, 6, 4, 6, 0, 0,0},//14    g75%13
		new int[] {30, 0, 6, 0,0, 0,0},//15
		new int[] {30, 6, 6, 0,0, 0,0},//16

		new int[] {35, 0,0, 0,0, 18, 0},//17
		new int[] {35, 0, 8, 0,0, 0,0},//18

		new int[] {0,	12, 0, 0,	6, 0,0},//19   g50  
		new int[] {30, 0, 0, 0 ,6, 0, 1},//20		  g100  g50
		new int[] {0 , 12, 0, 6, 0, 0,0},//21   g75
		new int[] {0, 0, 0, 6	, 6, 0,0},//22		 g100

		new int[] { 40, 12, 0, 0, 0, 0,0},//23   g25
		new int[] {40, 0, 0, 6, 0, 20, 0},//24   x80  g75
		new int[] {45,0,0,0,0,0,0},//25

		new int[] {0, 12,	0, 8,	0,	0,0},//26  g100
		new int[] {45, 0, 10, 0, 5, 0, 0},//27   g75
		new int[] {35, 0, 0, 0 , 0, 20, 1},//28
		new int[] {0, 0 ,	0, 0,	0, 25, 0},//29

		new int[] {0,	15, 0, 0,	0,	0,0},//30 
		new int[] {0,	0 , 0, 10,	8,	0,0},//31   s60
		new int[] {0,	0, 12,	0,	10, 0,0},//32   s65
		new int[] {50,	0,	0,	0,	0,	0,0},//33   

		new int[] {50,	0, 12,	12,	0,	0,0},//34   s75
		new int[] {0,0,15,0,0,0,0},//35

		new int[] {40,	0,	0,	4,	6,	0, 1},//36  g100   s50
		new int[] {0,	10, 12,	0,	0,	0,0},//37    g 100
		new int[] {55,	0,	0,	0,	0,	0,0},//38
		
		new int[] {55,	0, 15,	0,	6,	0,0},//39    s100
		new int[] {0,	12,	0,  0, 10, 0, 0},//40

		new int[] {58,  0, 15, 0, 0,  0, 0},//41
		new int[] {45,	0,	0, 6,8,  0, 1},//42 g75  s 80
		new int[] {58,  12, 0, 0, 0, 25,0},//43  x120

		new int[] {0,  0,   12, 10, 0,  0, 0},//44 
		new int[] {0,  0,   15, 0,   10, 0, 0},//45
		new int[] {0,  12, 	12,	0,	0,	0, 0},//46  g50

		new int[] {0,	15, 0, 12	, 0, 0, 0 },//47  g80
		new int[] {0,	15, 0, 0, 12, 0, 0 },//48  g80  s75
		new int[] {60	,	0	,  15, 0,  0, 0, 0},//49

		new int[] {0	,	0	,	12,	18,	0,	0, 0},//50 g80
		new int[] {55, 0 , 0 ,	8,	10,	0, 1},//51  g80  s100
		new int[] {0 , 12, 15 ,	0,	0,	0, 0},//52
		new int[] {0 , 15 ,0,	10,	10,	0, 0},//53 g90  s100

		new int[] {0, 0, 12, 0, 12, 0,0},	//54 s105
		new int[] {60, 0, 15, 0 ,0, 25, 0},//55
		new int[] {0,0,	15,	0,12	,0, 0},//56

		new int[] {0,0,	15,	8,	8,0, 0},//57 g85  s110
		new int[] {55,	0,	0,	8,	0,	25, 1},//58  g90
		new int[] {0,15,0,8,8,0, 0},//59

		new int[] {0,18,0,0,0,0,0},//60
		new int[] {0,0,18,0,0,0,0},//61
		new int[] {63,0,0,0,0,0,0},//62

		new int[] {63	,	15	,	0,	10, 0, 0,0},//63  s95
		new int[] {0	,	18	,	0,	12,	0,	0, 0},//64 g90
		new int[] {0	,	18	,	12,	0,	0,	0, 0},//65
		new int[] {0	,	0	,	18,	0,	12,	0, 0},//66  s100
		new int[] {55	,	0	,	0,	0,	12,	25,1},//67
		new int[] {0,0,0,12,12,0,0},//68
		
		new int[] {65	,	0	,	0,	0,	0,	30,0},//69
		new int[] {0	,	0	,	18,	0,	0,	30,0},//70
		new int[] {65	,	18	,	12,	0,	0,	0,0},//71
		new int[] {0	,	0	,	0,	12,	15,	0 ,0},//72  g90 g90  g90
		new int[] {58	,	18,	0	,	0,	0,		0, 1},//73
		
		new int[] {68	,	0   ,	0	, 15,	0,		0, 0},//74
		new int[] {0	,	20	,	0,	10,	0,	0,0},//75
		new int[] {0	,	0	,	20,	0,	10,	0,0},//76
		
		new int[] {70,0,0,0,0,35,0},//77
		new int[] {60,0,0,12,0,0,1},//78
		
		new int[] {70	,	0,	0,		15,	15,	0,0},//79
		new int[] {70	,	18,	18,	0,	0,	0, 0},//80
		new int[] {60	,	0,	0,		15,	10,	0, 1},//81

		new int[] {73	,	0	,	20,	0,		20,	0,0},//82
		new int[] {0	,	25,	20,	0,	0,	0,0},//83
		new int[] {80,0,0,0,0,45,0},
		
		new int[] {0, 25,25,0,0,0,0},
		new int[] {75, 0,0,0,0,0,1},
		
		new int[] {85, 0,0,0,0,0,0},
		new int[] {90, 0,0,0,0,0,0},
		new int[] {100, 0,0,0,0,0,0},
		
		new int[] {100, 0,0,0,0,0,1},
		new int[] {120, 0,0,0,0,0,0},
		new int[] {140, 0,0,0,0,0,0},
		new int[] {160, 0,0,0,0,0,0},
		new int[] {180, 0,0,0,0,0,0},
		new int[] {200, 0,0,0,0,0,0},
		new int[] {220, 0,0,0,0,0,0},
		
		new int[] {240, 0,0,0,0,0,0},
		new int[] {260, 0,0,0,0,0,0},
		new int[] {300, 0,0,0,0,0,0}
		};

	/// <summary>
	/// Holds 100 rows of four ints. The first value rises through every row, from 282 at index 0 to
	/// 9422 at index 99, in short runs with larger jumps between them (615 at index 12 to 973 at
	/// index 13); indexes 0 to 5 form a run of six and the rest runs of seven, except the last
	/// three. The second value never decreases, going from 1 up to 24. The third and fourth values
	/// are 0 except for a few 1s, e.g. the third at index 0 and the fourth at index 19.
	/// </summary>
	public static int[][] rewards = new int[][]
	{
		new int[] {282, 1, 1, 0}, new int[] {284, 1, 0, 0}, new int[] {286, 1, 0, 0},
		new int[] {288, 1, 0, 0}, new int[] {291, 1, 0, 0}, new int[] {293, 1, 0, 0},

		new int[] {589, 2, 0, 0}, new int[] {594, 2, 0, 0}, new int[] {598, 2, 0, 0}, new int[] {602, 2, 0, 0},
		new int[] {606, 2, 0, 0}, new int[] {610, 2, 0, 0}, new int[] {615, 2, 0, 0},

		new int[] {973, 2, 0, 0}, new int[] {979, 2, 0, 0}, new int[] {986, 2, 0, 0}, new int[] {992, 2, 0, 0},
		new int[] {999, 2, 0, 0}, new int[] {1006, 3, 0, 0}, new int[] {1012, 3, 0, 1},

		new int[] {1409, 3, 0, 0}, new int[] {1418, 3, 0, 0}, new int[] {1428, 3, 0, 0}, new int[] {1437, 3, 0, 0},
		new int[] {1446, 3, 0, 0}, new int[] {1455, 4, 0, 0}, new int[] {1464, 4, 0, 0},

		new int[] {1896, 5, 0, 0}, new int[] {1907, 5, 0, 0}, new int[] {1919, 5, 0, 0}, new int[] {1931, 5, 0, 0},
		new int[] {1943, 5, 0, 0}, new int[] {1954, 5, 0, 0}, new int[] {1966, 5, 0, 0},

		new int[] {2430, 6, 1, 0}, new int[] {2444, 6, 0, 0}, new int[] {2459, 6, 0, 0}, new int[] {2473, 6, 0, 0},
		new int[] {2487, 6, 0, 0}, new int[] {2502, 6, 0, 0}, new int[] {2516, 6, 0, 0},

		new int[] {3011, 7, 0, 0}, new int[] {3028, 7, 0, 0}, new int[] {3045, 7, 0, 0}, new int[] {3062, 7, 0, 0},
		new int[] {3080, 7, 0, 0}, new int[] {3097, 7, 0, 0}, new int[] {3114, 7, 0, 1},

		new int[] {3639, 9, 0, 0}, new int[] {3659, 9, 0, 0}, new int[] {3679, 9, 0, 0}, new int[] {3699, 9, 0, 0},
		new int[] {3719, 9, 0, 0}, new int[] {3739, 9, 0, 0}, new int[] {3759, 9, 0, 0},

		new int[] {4314, 10, 0, 0}, new int[] {4336, 11, 0, 0}, new int[] {4359, 11, 1, 0}, new int[] {4382, 11, 0, 0},
		new int[] {4405, 11, 0, 0}, new int[] {4428, 11, 0, 0}, new int[] {4450, 11, 0, 0},

		new int[] {5035, 12, 0, 0}, new int[] {5060, 12, 0, 0}, new int[] {5086, 12, 0, 0}, new int[] {5112, 13, 0, 0},
		new int[] {5137, 13, 0, 1}, new int[] {5163, 13, 0, 0}, new int[] {5189, 13, 0, 0},

		new int[] {5803, 14, 0, 0}, new int[] {5831, 14, 0, 0}, new int[] {5860, 14, 0, 0}, new int[] {5888, 15, 1, 0},
		new int[] {5917, 15, 0, 0}, new int[] {5945, 15, 0, 0}, new int[] {5974, 15, 0, 0},

		new int[] {6617, 15, 0, 0}, new int[] {6648, 16, 0, 0}, new int[] {6680, 17, 0, 0}, new int[] {6711, 17, 0, 0},
		new int[] {6743, 17, 0, 0}, new int[] {6774, 17, 0, 0}, new int[] {6806, 17, 0, 0},

		new int[] {7478, 19, 0, 0}, new int[] {7513, 19, 0, 0}, new int[] {7547, 19, 0, 0}, new int[] {7581, 19, 0, 0},
		new int[] {7616, 19, 0, 0}, new int[] {7650, 19, 0, 0}, new int[] {7685, 19, 0, 0},

		new int[] {8386, 21, 0, 0}, new int[] {8423, 21, 0, 0}, new int[] {8461, 21, 0, 0}, new int[] {8498, 22, 0, 0},
		new int[] {8536, 22, 0, 0}, new int[] {8573, 22, 0, 0}, new int[] {8610, 22, 0, 0},

		new int[] {9341, 24, 0, 0}, new int[] {9381, 24, 0, 0}, new int[] {9422, 24, 0, 0}
	};

	//在某一关卡内 出僵尸的比例--
	public static int[][][] ZombiesInMission = new int[][][] 
{	new int[][]{new int[] {100,0,0,0 }, 	new int[4]},
	new int[][]{new int[] {100,0,0,0 }, 	new int[4]},
	new int[][]{new int[] {80,20,0,0}, 	new int[4]},
	new int[][]{new int[] {80,20,0,0}, 	new int[4]},
	new int[][]{new int[] {80,20,0,0}, 	new int[4]},
	new int[][]{new int[] { 20, 20, 30, 30}, 	new int[]{0, 0, 0, 0}},
	new int[][]{new int[] { 20, 20, 30, 30}, 	new int[]{0, 0, 0, 0}},
	new int[][]{new int[] { 55, 25, 10,10}, 	new int[]{0, 0, 0, 0}},
	new int[][]{new int[] { 35, 10, 15,40}, 	new int[]{1, 1, 0, 0}},
	new int[][]{new int[] { 40,15, 10, 35}, 	new int[]{1, 1, 0, 0}},
	new int[][]{new int[] { 40,20, 20, 20}, 	new int[]{1, 1, 0, 0}},
	new int[][]{new int[] { 40,20, 20, 20}, 	new int[]{1, 1, 0, 0}},
	new int[][]{new int[] { 40,20, 20, 20}, 	new int[]{1, 1, 0, 0}},
	new int[][]{new int[] { 40,20, 20, 20}, 	new int[]{1, 1, 1, 0}},
	new int[][]{new int[] { 40,10, 10, 40}, 	new int[]{1, 1, 1, 0}},
	new int[][]{new int[] { 30,20, 20, 30}, 	new int[]{1, 1, 1, 0}},
	new int[][]{new int[] { 40,20, 20, 20}, 	new int[]{1, 1, 1, 0}},
	new int[][]{new int[] { 40,20, 20, 20}, 	new int[]{1, 1, 1, 0}},
	new int[][]{new int[] { 30,25, 25, 20 }, 	new int[]{2, 2, 1, 1}},
	new int[][]{new int[] { 30,20, 30, 20 }, 	new int[]{2, 2, 2, 1}},
	new int[][]{new int[] { 35,25, 40, 0 }, 	new int[]{1, 1, 1, 0}},
	new int[][]{new int[] { 30,20, 15, 35 }, 	new int[]{2, 2, 2, 1}},
	new int[][]{new int[] { 20,20, 30, 30 }, 	new int[]{2, 2, 2, 1}},
	new int[][]{new int[] { 30,30, 20, 20 }, 	new int[]{2, 2, 2, 1}},
	new int[][]{new int[] { 30,25, 20, 25 }, 	new int[]{1, 1, 1, 0}},
	new int[][]{new int[] { 30,30, 20, 20 }, 	new int[]{3, 3, 2, 1}},
	new int[][]{new int[] { 25,20, 15, 40 }, 	new int[]{3, 3, 2, 1}},
	new int[][]{new int[] { 20,20, 40, 20 }, 	new int[]{3, 3, 2, 1}},
	new int[][]{new int[] { 30,30, 20, 20 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 30,30, 20, 20 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 35,35, 20, 10 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 20,20, 30, 30 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 20,20, 40, 20 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 25,25, 25, 25 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 20,20, 20, 40 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 25,25, 25, 25 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 30,30, 30, 10 }, 	new int[]{3, 3, 2, 1}},
	new int[][]{new int[] { 25,25, 25, 25 }, 	new int[]{4, 4, 3, 2}},
	new int[][]{new int[] { 20,25, 30, 25 }, 	new int[]{4, 4, 4, 3}},
	new int[][]{new int[] { 25,25, 30, 20 }, 	new int[]{4, 4, 4, 3}},
	new int[][]{new int[] { 20,20, 40, 20 }, 	new int[]{4, 4, 4, 3}},
	new int[][]{new int[] { 20,25, 30, 25 }, 	new int[]{4, 4, 4, 3}},
	new int[][]{new int[] { 30,30, 30, 10 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 20,25, 30, 25 }, 	new int[]{4, 4, 4, 3}},
	new int[][]{new int[] { 20,20, 20, 40 }, 	new int[]{4, 4, 4, 3}},
	new int[][]{new int[] { 25,25, 40, 10 }, 	new int[]{3, 3, 3, 2}},
	new int[][]{new int[] { 20,25, 30, 25 }, 	new int[]{5, 5, 4, 3}},
	new int[][]{new int[] { 20,20, 20, 40 }, 	new int[]{5, 5, 4, 3}},
	new int[][]{new int[] { 20,20, 40, 20 }, 	new int[]{5, 5, 4, 3}},
	new int[][]{new int[] { 20,20, 30, 30 }, 	new int[]{5, 5, 5, 4}},

	new int[][]{new int[] { 20,20, 25, 35 }, 	new int[]{5, 5, 5, 4}},
	new int[][]{new int[] { 30,25, 25, 20 }, 	new int[]{4, 4, 4, 3}},
	new int[][]{new int[] { 20,20, 30, 30 }, 	new int[]{5, 5, 5, 4}},
	new int[][]{new int[] { 15,15, 35, 35 }, 	new int[]{5, 5, 5, 4}},
	new int[][]{new int[] { 20,20, 35, 25 }, 	new int[]{5, 5, 5, 4}},
	new int[][]{new int[] { 20,20, 30, 30 }, 	new int[]{5, 5, 5, 4}},
	new int[][]{new int[] { 20,20, 35, 25 }, 	new int[]{6, 6, 5, 4}},
	new int[][]{new int[] { 30,30, 25, 15 }, 	new int[]{5, 5, 4, 3}},
	new int[][]{new int[] { 15,15, 35, 35 }, 	new int[]{6, 6, 5, 4}},
	new int[][]{new int[] { 15,15, 35, 35 }, 	new int[]{6, 6, 6, 5}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{6, 6, 6, 5}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{6, 6, 6, 5}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{6, 6, 6, 5}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{6, 6, 6, 5}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{6, 6, 6, 5}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{6, 6, 6, 5}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{7, 7, 6, 5}},
	new int[][]{new int[] { 30,25, 30, 15}, 	new int[]{6, 6, 5, 4}},
	new int[][]{new int[] { 15,15, 35, 35}, 	new int[]{7, 7, 6, 5}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{7, 7, 7, 6}},
	new int[][]{new int[] { 15,20, 35, 30}, 	new int[]{7, 7, 7, 6}},
	new int[][]{new int[] { 20,15, 30, 35}, 	new int[]{7, 7, 7, 6}},
	new int[][]{new int[] { 15,15, 35, 35}, 	new int[]{7, 7, 7, 6}},
	new int[][]{new int[] { 30,20, 30, 20}, 	new int[]{6, 6, 6, 5}},
	new int[][]{new int[] { 15,20, 30, 35}, 	new int[]{7, 7, 7, 6}},
	new int[][]{new int[] { 15,20, 30, 35}, 	new int[]{7, 7, 7, 6}},
	new int[][]{new int[] { 15,20, 35, 30 }, 	new int[]{8, 8, 7, 6}},
	
	new int[][]{new int[] { 20,15, 30, 35 }, 	new int[]{8, 8, 7, 6}},
	new int[][]{new int[] { 20,30, 30, 20 }, 	new int[]{8, 8, 7, 6}},
	new int[][]{new int[] { 20,15, 30, 35 }, 	new int[]{8, 8, 8, 7}},
	new int[][]{new int[] { 15,15, 35, 35 }, 	new int[]{8, 8, 8, 7}},
	new int[][]{new int[] { 15,30, 35, 20 }, 	new int[]{7, 7, 7, 6}},
	new int[][]{new int[] { 20,15, 30, 35 }, 	new int[]{8, 8, 8, 7}},
	new int[][]{new int[] { 15,15, 35, 35 }, 	new int[]{8, 8, 8, 7}},
	new int[][]{new int[] { 10,15, 30, 45 }, 	new int[]{9, 9, 8, 7}},
	new int[][]{new int[] { 20,15, 30, 35 }, 	new int[]{9, 9, 8, 7}},
	new int[][]{new int[] { 20,25, 30, 25}, 	new int[]{9, 9, 9, 8}},
	new int[][]{new int[] { 10,15, 55, 20}, 	new int[]{9, 9, 9, 8}},
	new int[][]{new int[] { 15,15, 15, 55}, 	new int[]{9, 9, 9, 8}},
	new int[][]{new int[] { 20,15, 30, 35}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 25,25, 25, 25}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 15,15, 35, 35}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 15,30, 30, 25}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 30,15, 30, 25}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 20,20, 30, 30}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 25,25, 25, 25}, 	new int[]{9, 9, 9, 9}},
	new int[][]{new int[] { 10,15, 30, 45}, 	new int[]{9, 9, 9, 9}}

};
}
