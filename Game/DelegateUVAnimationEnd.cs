/// <summary>
/// Called by a Sprite when one of its UV animations reaches its end, with that animation's index.
/// </summary>
public delegate void DelegateUVAnimationEnd(Sprite sprite, int animationIndex);
