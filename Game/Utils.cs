/*
 * Static helpers for rectangle overlap, recursive component collection, inclusive range checks and
 * weighted random choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class Utils 
{
    public static Rect Intersects(Rect r1, Rect r2)
    {
        var left = Mathf.Max(r1.xMin, r2.xMin);
        var right = Mathf.Min(r1.xMax, r2.xMax);
        var bottom = Mathf.Max(r1.yMin, r2.yMin);
        var top = Mathf.Min(r1.yMax, r2.yMax);
        // Edges that only touch still count as overlapping and give a zero-width or zero-height
        // result.
        if (left > right || bottom > top)
        {
            // Disjoint rectangles give a zero rectangle at the origin.
            return new Rect(0, 0, 0, 0);
        }
        return Rect.MinMaxRect(left, bottom, right, top);
    }
	
	public static bool isIntersects(Rect r1, Rect r2)
	{
		var left = Mathf.Max(r1.xMin, r2.xMin);
        var right = Mathf.Min(r1.xMax, r2.xMax);
        var bottom = Mathf.Max(r1.yMin, r2.yMin);
        var top = Mathf.Min(r1.yMax, r2.yMax);
        // Uses the same test as Intersects, so touching edges return true.
        if (left > right || bottom > top)
        {
            return false;
        }
		return true;
	}
	
	/// <summary>
	/// Walks the hierarchy depth-first, adding each object's component before its children's. It
	/// appends to ret without clearing it.
	/// </summary>
	public static void GetComponentsInChildren<T>(GameObject obj, List<T> ret) where T:Component
	{
		if (obj == null) {
			Debug.Log("error!");
		}
		T component = obj.GetComponent<T>();
		if (component != null)
		{
			ret.Add(component);
		}
		for (int i = 0; i < obj.transform.childCount; i++) {
			GetComponentsInChildren<T>(obj.transform.GetChild(i).gameObject, ret);	
		}
	}
	
	/// <summary>
	/// Both bounds are inclusive.
	/// </summary>
	public static bool Between(float value, float min, float max)
	{
		if (value < min)
		{
			return false;
		}
		if (value > max)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Walks the cumulative weights and returns the first index whose running sum exceeds the
	/// random value. For weights {0.2, 0.5, 0.3}, a value of 0.6 passes 0.2 and stops at 0.7,
	/// giving index 1.
	/// </summary>
	public static int randomIndexWithPercent(float[] percent)
	{
		float randomValue = Random.value;
		float sum = 0.0f;
		for (int i = 0; i < percent.Length; i++) {
			sum += percent[i];
			if (randomValue < sum)
			{
				return i;
			}
		}
		// Reached when the value is not below the total, for example with weights that sum to 0.8
		// and a value of 0.9.
		return -1;
	}
}
