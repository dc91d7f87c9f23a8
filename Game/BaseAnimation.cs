using UnityEngine;

/// <summary>
/// Base for time-driven tweens. Subclasses advance _timeCount by Time.deltaTime each time ExcuteOn
/// is called.
/// </summary>
[System.Serializable]
public class BaseAnimation {
    public string name;
    public float duration = 1.0f;
    public AnimationCurve curve;
    public WrapMode wrapMode = WrapMode.Once;
    [SerializeField]
    protected bool _isPlaying = false;

    /// <summary>
    /// Set by Play so the next ExcuteOn resets the timer to zero.
    /// </summary>
    protected bool _firstExcute = true;
    protected float _timeCount = 0;

    public delegate void DelegateAnimEnd();

    private DelegateAnimEnd delegateAnimEnd;

    public bool isPlaying {
        get { return _isPlaying; }
    }

    public void Play()
    {
        _isPlaying = true;
        _firstExcute = true;
    }

    public void Play(DelegateAnimEnd whenAnimEnd)
    {
        delegateAnimEnd = whenAnimEnd;
        _isPlaying = true;
        _firstExcute = true;
    }

    /// <summary>
    /// The end callback fires at most once and is cleared before it runs, so a later Play without a
    /// callback will not reuse it, and a Play with a new one from inside it keeps the new one.
    /// </summary>
    public void Stop()
    {
        _isPlaying = false;
        _firstExcute = true;

        if (delegateAnimEnd != null) {
            DelegateAnimEnd end = delegateAnimEnd;
            delegateAnimEnd = null;
            end();
        }
    }

    public virtual void ExcuteOn(MonoBehaviour target)
    {
    }
}
