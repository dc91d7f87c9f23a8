/*
 * Counts two displayed numbers linearly from their start to end values over two seconds of scaled
 * game time, then writes the exact end values and runs the optional callback.
 */
using UnityEngine;
using System.Collections;

public class CoinsAnimation : MonoBehaviour
{
    public TextSprite srcValue;
    public TextSprite dstValue;

    public void StartAnimation(int srcStart, int srcEnd, int dstStart, int dstEnd, System.Action endAction)
    {
        StartCoroutine( AnimCoroutine( srcStart, srcEnd, dstStart, dstEnd, endAction ) );
    }

    private IEnumerator AnimCoroutine( int srcStart, int srcEnd, int dstStart, int dstEnd, System.Action endAction )
    {
        var t = 0f;
        // Per-second rate chosen so that t = 2 lands on the end; e.g. 100 to 300 gives 100 per
        // second and shows 200 at t = 1, truncated by the int cast.
        var vSrc = (srcEnd - srcStart) / 2f;
        var vDst = (dstEnd - dstStart) / 2f;

        while ( t < 2f ) {
            srcValue.Text = (int)(srcStart + vSrc * t) + "";
            dstValue.Text = (int)(dstStart + vDst * t) + "";
            t += Time.deltaTime;
            yield return 0;
        }
        srcValue.Text = srcEnd + "";
        dstValue.Text = dstEnd + "";
        if (endAction != null)
        {
            endAction();
        }
    }
}
