/// <summary>
/// Touch callback of a BaseRectangle; returns true when the touch is consumed.
/// </summary>
public delegate bool DelegateTouch(TouchWrapper w);
