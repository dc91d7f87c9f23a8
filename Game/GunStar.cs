/*
 * Draws a comparison bar for two star fractions. The base bar covers `current`, plus a red or
 * yellow segment for the difference.
 */
using UnityEngine;

public class GunStar : MonoBehaviour 
{
	public Sprite barFront;
	public Sprite barYellow;
	public Sprite barRed;

	/// <summary>
	/// When `current` exceeds `target`, red marks the shortfall. For example, 0.6 and 0.4 give red
	/// over 0.4–0.6. Otherwise yellow covers `current` to `target`, with zero width when they are
	/// equal.
	/// </summary>
	public void Set (float current, float target) 
	{
		barFront.Part = new Rect(0, 0, current, 1);
        if (current > target)
        {
            barRed.renderable = true;
            barYellow.renderable = false;
            barRed.Part = new Rect(target, 0, current - target, 1);
        }
        else
        {
            barRed.renderable = false;
            barYellow.renderable = true;
            barYellow.Part = new Rect(current, 0, target - current, 1);
        }
	}
}
