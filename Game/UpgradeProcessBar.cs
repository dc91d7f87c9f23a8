/*
 * Shows upgrade progress as a horizontally clipped bar with a whole-percent label, and can animate
 * a rush to full before running a callback.
 */
using UnityEngine;
using System.Collections;

public class UpgradeProcessBar : MonoBehaviour
{

    public TextSprite barValue;
    public Sprite bar;
    public Sprite rush;

    /// <summary>
    /// Starts at 1 so that the 0 assigned in Prepare differs and forces the first redraw, because
    /// the setter skips unchanged values.
    /// </summary>
    private float _percent = 1;

    public void Prepare()
    {
        rush.gameObject.active = false;
        percent = 0;
    }

    public float percent
    {
        get { return _percent; }
        set
        {
            if (_percent != value)
            {
                _percent = value;
                bar.Part = new Rect(0, 0, value, 1);
                barValue.Text = (value * 100).ToString("0");
            }
            
        }
    }
	
	public void RushToFinish(System.Action action)
	{
		StartCoroutine(RushToFinishCoroutine(action));
	}
	
	IEnumerator RushToFinishCoroutine(System.Action action)
	{
        rush.gameObject.active = true;
		while(percent < 1)
		{
            // Rises by 2 per second, so a rush from 0 takes about half a second. The value is not
            // clamped, so the last step can pass 1 before percent is reset to 0.
            percent += 2 * Time.deltaTime;
            rush.localPosition = new Vector2(-210 + percent * 240,0);
            rush.UpdateClipRect(new Rect(-247,-70,254,25));
			yield return 0;
		}
        percent = 0;
        rush.gameObject.active = false;
        if (action != null) action();
	}
}
