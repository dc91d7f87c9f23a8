/*
 * Axis-aligned 2D box stored as its four edges, with size and center derived from them.
 */
using UnityEngine;

[System.Serializable]
public struct Bound2D
{
	public float left;
	public float bottom;
	public float right;
	public float top;
	
	/// <summary>
	/// The arguments come in left, bottom, right, top order, not the order the fields are assigned
	/// in.
	/// </summary>
	public Bound2D(float left, float bottom, float right, float top)
	{
		this.left = left;
		this.right = right;
		this.bottom = bottom;
		this.top = top; 
	}

	public Vector2 size
	{
		get
		{
			return new Vector2(right - left, top - bottom);
		}
	}
	
	public Vector2 center
	{
		get
		{
			return new Vector2((left + right) / 2, (top + bottom) / 2);
		}
	}

	/// <summary>
	/// Each edge is multiplied by its own factor, so the box scales about the origin and not its
	/// center. For example, left -2 and right 2 with factors 2 become -4 and 4.
	/// </summary>
	public void extendScale(float toLeft, float toRight, float toBottom, float toTop)
	{
		left = toLeft * left;
		right = toRight * right;
		bottom = toBottom * bottom;
		top = toTop * top;
	}
}
