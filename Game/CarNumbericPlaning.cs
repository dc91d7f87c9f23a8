/*
 * Per-car tuning tables, each indexed by the integer value of CarsData.CarType (0 to 7), read by
 * CarsData and MissionData.
 */
using UnityEngine;

public class CarNumbericPlaning
{
	/// <summary>
	/// Each pair is {gold, glory}; CarAttr.unlockGoldCost reads [0] and unlockGloryCost reads [1],
	/// so car 2 costs 82 glory and no gold.
	/// </summary>
	public static int[][] cost = new int[][]{ new int[]{0,0}, new int[]{8500,0},new int[]{0,82}, new int[]{55250,0}, new int[]{100000,0}, new int[]{0,526},  new int[]{300000,0}, new int[]{0,1130}};
	
    //car speed weight stable
    public static float[][] attribute = new float[][]{
            new float[]{40f,450f,1.3f}, 
            new float[]{45f,550f,1.15f},
            new float[]{50f,650f,1f},
            new float[]{55f,750f,0.85f},
            new float[]{55f,1000f,0.85f},
            new float[]{65f,950f,0.7f},
            new float[]{60f,1200f,0.7f},
            new float[]{60f,1350f,0.7f}
        };
	
	/// <summary>
	/// [0] becomes CarAttr.handle and [1] becomes CarAttr.twisting.
	/// </summary>
	public static float[][] handleAndTwisting = new float[][]{new float[]{1f,1.3f}, new float[]{1.2f,1.8f},new float[]{1.5f,2.2f},new float[]{1.8f,2.5f},new float[]{2f,2.2f}, new float[]{2.2f,2.5f}, new float[]{2f,2.5f}, new float[]{2f,2.8f}};
	
    /// <summary>
    /// CarsData.CurrentRecommendCar compares the current mission index against these values.
    /// </summary>
    public static int[] expectedBoughtAt = new int[]{0,7,25,38,50,60,70,80};
    /// <summary>
    /// A car is offered at a discount when the current mission index equals its entry; -1 matches
    /// no mission index counted up from 0.
    /// </summary>
    public static int[] disCountAtMission = new int[]{-1, 7, -1, 25, 35, 40, 45, 50};
    /// <summary>
    /// Passed with the car type to the CarsData.CheckDiscount callback; the 1f entries sit beside
    /// the -1 missions.
    /// </summary>
    public static float[] disCountPercent = new float[]{1f, 0.3f, 1f, 0.8f, 0.7f, 0.6f, 0.5f, 0.5f};

    public static float[] recovery = new float[]{2f,5f,10f,15f,20f,22f,25f,30f};
}
