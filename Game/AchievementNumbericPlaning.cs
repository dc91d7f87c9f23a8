/*
 * Static tables for achievements. Each row of task lists the rising thresholds of one achievement,
 * and the same row of rewards holds one pair of values per threshold.
 */
using UnityEngine;

public static class AchievementNumbericPlaning
{
    /// <summary>
    /// Two rows of nine entries, each 0, 1 or 2, matching the nine thresholds of the first two task
    /// rows.
    /// </summary>
    public static int[][] sceneLimit = new int[][]{
        new int[]{0,0,0,1,1,1,2,2,2},
        new int[]{0,0,0,1,1,1,2,2,2}
    };
    /// <summary>
    /// Eleven rows, one per achievement. Row lengths vary from nine entries down to a single one.
    /// </summary>
    public static int[][] task = new int[][] {
        new int[]{ 80, 120, 180, 100, 150, 200, 150, 200, 300 },
        new int[] { 50, 100, 150, 80, 120, 180, 120, 180, 270 },
        new int[]{1000,2000,5000,10000},
        new int[]{500,2000,5000,10000},
        new int[]{1,10,30,50,70,90},
        new int[]{20000,80000,200000,5000000},
        new int[]{50,200,500,1000},
        new int[]{3,5,7,8},
        new int[]{5,9,12},
        new int[]{1},
        new int[]{1}
    };

    /// <summary>
    /// Row i has exactly twice as many entries as task[i]. Pair k, at positions 2k and 2k+1,
    /// belongs to threshold k, and one value of each pair is zero; for example, task[2][1] = 2000
    /// pairs with {0,50}.
    /// </summary>
    public static int[][] rewards = new int[][] {
				new int[]{
				  0,10,
					0,20,
					0,50,
				  0,15,
					0,30,
					0,60,
				  0,60,
					0,100,
					0,150
				},
				new int[]{
				  2900,0,
					5800,0,
					0,50,
					4350,0,
					8700,0,
					0,60,
					0,60,
					0,100,
					0,150	
				},
				new int[]{
					0,20,
					0,50,
					0,100,
					0,200
				},
				new int[]{
					5800,0,
					14500,0,
					0,100,
					0,200	
				},
				new int[]{
					0,5,
					0,10,
					0,20,
					0,50,
					0,100,
					0,200
				},
				new int[]{
					0,10,
					0,30,
					0,50,
					0,100
				},
				new int[]{
					5000,0,
					10000,0,
					15000,0,
					25000,0
				},
				new int[]{
					0,10,
					0,30,
					0,80,
					0,120
				},
				new int[]{
					0,10,
					0,30,
					0,50
				},
				new int[]{
				  0,500
				},
				new int[]{
					0,600
				}
    };

}
