/*
 * Store pack tables. Indexes 0 to 7 match the eight product IDs in pid, and GetCost and GetGet map
 * each index to a row of coins or glories.
 */
using UnityEngine;

public static class IAPData 
{
    /// <summary>
    /// Each row is {price, amount}. glories uses the same layout.
    /// </summary>
    public static float[][] coins = new float[][]{
            new float[]{1.99f,20000f},
            new float[]{4.99f,55000f},
            new float[]{9.99f,120000f},
            new float[]{39.99f,480000f}
        };

    public static float[][] glories = new float[][]{
            new float[]{1.99f,70f},
            new float[]{4.99f,200f},
            new float[]{9.99f,420f},
            new float[]{39.99f,1700f}
        };

    public static string[] pid = new string[]{ 
        "ft_deadcrossing_0","ft_deadcrossing_1","ft_deadcrossing_2","ft_deadcrossing_3",
        "ft_deadcrossing_4","ft_deadcrossing_5","ft_deadcrossing_6","ft_deadcrossing_7"
    };
    /// <summary>
    /// Indexes 0 to 2 read coins rows 0 to 2, indexes 3 to 5 read glories rows 0 to 2, 6 reads
    /// coins[3] and 7 reads glories[3]. For example, index 4 gives glories[1], price 4.99.
    /// </summary>
    public static float GetCost(int index)
    {
        if(index == 6) return coins[3][0];
        if(index == 7) return glories[3][0];
        if(index < 3) return coins[index][0];
        return glories[index-3][0];
    }
    /// <summary>
    /// Uses the same index mapping as GetCost but returns the amount; index 6 gives 480000.
    /// </summary>
    public static float GetGet(int index)
    {
         if(index == 6) return coins[3][1];
        if(index == 7) return glories[3][1];
        if(index < 3) return coins[index][1];
        return glories[index-3][1];
    }
    /// <summary>
    /// Returns null for any index outside 0 to pid.Length - 1.
    /// </summary>
    public static string GetPIDByIndex(int index)
    {
	    if (index < 0 || index > pid.Length-1)
	    {
            return null;
	    }		    
	    return pid[index];
    }
    /// <summary>
    /// Exact string match; returns -1 when no ID matches.
    /// </summary>
    public static int IndexOf(string value)
    {
	    for (int i = 0; i <pid.Length; i++)
	    {
			if (pid[i] == value)
			{
				return i;				
			}
	    }
	    return -1;		     
    }
}
