/*
 * Scales the target uniformly in x and y from startScale to endScale along the curve over
 * duration. It advances one step on each ExcuteOn call while playing.
 */
using UnityEngine;

[System.Serializable]
public class ScaleAnimation : BaseAnimation
{
    public float startScale;
    public float endScale;

    public override void ExcuteOn(MonoBehaviour target)
    {
        if (isPlaying)
        {
            if (_firstExcute)
            {
                _firstExcute = false;
                _timeCount = 0;
            }

            // In Once mode, time past the end is clamped, so the last pose is exactly the curve at
            // 1. For example, duration 0.5 and time 0.53 give 0.5. Other modes keep the time as it
            // is.
            _timeCount = _timeCount > duration ? (wrapMode == WrapMode.Once ? duration : _timeCount) : _timeCount;
            float factor = curve.Evaluate(_timeCount / duration);
            var dScale = (endScale - startScale) * factor;
            var scale = startScale + dScale;
            // z scale is held at 1.
            target.transform.localScale = new Vector3(scale, scale, 1);

            // Unlike the rotate and move animations, the end is checked after the final pose has
            // been applied.
            if (_timeCount >= duration)
            {
                switch (wrapMode)
                {
                    case WrapMode.Once:
                        Stop();
                        break;
                    case WrapMode.LOOP:
                        _timeCount -= duration;
                        break;
                }
            }
            // Time keeps counting after Stop, but Play sets the first-run flag again, which resets
            // it to 0.
            _timeCount += Time.deltaTime;

        }
    }
}
