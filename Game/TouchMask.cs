/*
 * Turns its Rectangle into a touchable 10000 by 10000 area whose touch-down and click handlers
 * both return true.
 */
using UnityEngine;

public class TouchMask : MonoBehaviour
{
    void Awake()
    {
        Rectangle rect = GetComponent<Rectangle>();

        rect.isTouchAble = true;
        rect.touchDown = delegate(TouchWrapper w) { return true; };
        rect.touchClick = delegate(TouchWrapper w) { return true; };

        rect.UpdateSize(10000f, 10000f);
    }
}
