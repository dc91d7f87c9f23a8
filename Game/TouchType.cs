/// <summary>
/// What the pointer did this frame, as TouchWrapper.touchType reports it; NULL means no touch.
/// </summary>
public enum TouchType
{
    NULL,
    TouchDown,
    TouchMove,
    TouchUp
}
