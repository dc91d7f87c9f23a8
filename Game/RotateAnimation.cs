/*
 * Rotates the target about z from startAngle to endAngle along the curve over duration. It
 * advances one step on each ExcuteOn call while playing.
 */
using UnityEngine;

[System.Serializable]
public class RotateAnimation : BaseAnimation {
    public float startAngle;
    public float endAngle;

    public override void ExcuteOn(MonoBehaviour target)
    {
        if (isPlaying) {
            if (_firstExcute) {
                _firstExcute = false;
                _timeCount = 0;
            }
            // The end is checked before the pose is applied. In LOOP mode the overshoot is carried
            // over: duration 1 and time 1.02 become 0.02.
            if (_timeCount >= duration) {
                switch (wrapMode) {
                case WrapMode.Once:
                    Stop();
                    break;
                case WrapMode.LOOP:
                    _timeCount -= duration;
                    break;
                }
            }
            float factor = curve.Evaluate(_timeCount / duration);
            target.transform.eulerAngles = new Vector3(0, 0, startAngle + factor * (endAngle - startAngle));
            // Time advances after the pose is applied, so the first call shows the curve at 0.
            _timeCount += Time.deltaTime;
        }
    }
}
