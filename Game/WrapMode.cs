/// <summary>
/// Wrap mode of the Lantevan2D tweens (BaseAnimation.wrapMode). Declared in the global namespace,
/// so it shadows UnityEngine.WrapMode in the files that use it.
/// </summary>
public enum WrapMode
{
    Once,
    LOOP
}
