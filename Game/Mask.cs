/*
 * Fades the screen to black through a full-screen rectangle. FadeOut stops any running fade and
 * starts a coroutine that raises alpha to 1, then runs the given action. While fading, the
 * rectangle takes touches.
 */
using UnityEngine;


public class Mask : SingletonMonoBehaviour<Mask>
{
    private RGBARectangle _mask;


    private void Awake()
    {
        _mask = (RGBARectangle) GetComponent(typeof (RGBARectangle));
        _mask.touchDown = (wrapper) => true;
        _mask.color = new Color(1f, 1f, 1f, 0f);
        _mask.isTouchAble = false;
    }

    public void FadeOut(System.Action action, bool disappear = false)
    {
        StopAllCoroutines();
        StartCoroutine(FadeOutCoroutine(action, disappear));
    }

    public RGBARectangle self
    {
        get { return _mask; }
    }

    /// <summary>
    /// Alpha grows by three per second, so a fade lasts about a third of a second, and the last
    /// step can overshoot, e.g. 0.95 plus 0.1 gives 1.05. Touch capture ends after the action runs.
    /// Without disapper the rectangle stays black.
    /// </summary>
    private System.Collections.IEnumerator FadeOutCoroutine(System.Action action = null, bool disapper = false)
    {
        _mask.isTouchAble = true;
        float alpha = 0f;
        while (alpha < 1f)
        {
            alpha += Time.deltaTime * 3f;
            _mask.color = new Color(0f, 0f, 0f, alpha);
            yield return 1;
        }

        if (action != null)
        {
            action();
        }

        _mask.isTouchAble = false;

        if (disapper)
        {
            _mask.color = new Color(1f, 1f, 1f, 0f);
        }
    }
}
