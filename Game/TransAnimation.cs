/*
 * Moves the target's world x and y from startPosition to endPosition along the curve over
 * duration, and keeps its current z. It advances one step on each ExcuteOn call while playing.
 */
using UnityEngine;

[System.Serializable]
public class TransAnimation : BaseAnimation {
    public Vector2 startPosition;
    public Vector2 endPosition;

    public override void ExcuteOn(MonoBehaviour target)
    {
        if (isPlaying) {
            if (_firstExcute) {
                _firstExcute = false;
                _timeCount = 0;
            }
            // Same end handling as the rotate animation: Once stops but still applies this call's
            // pose, and LOOP carries the overshoot over.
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
            // For example, start (0,0), end (10,4) and factor 0.5 give an offset of (5,2).
            var dPos = (endPosition - startPosition) * factor;
            // This writes the world position, not the local one.
            target.transform.position = new Vector3(startPosition.x + dPos.x, startPosition.y + dPos.y, target.transform.position.z);
            _timeCount += Time.deltaTime;
        }
    }
}
