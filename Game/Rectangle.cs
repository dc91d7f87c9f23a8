/*
 * BaseRectangle whose size and visible part are plain serialized fields; UpdateSize sets
 * LocalSize, and Part starts as the whole rect.
 */
using UnityEngine;

/// <summary>
/// 渲染组件,没挂在GameObject上面事情更少
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("2D/Rectangle")]
public class Rectangle : BaseRectangle
{

    [HideInInspector, SerializeField]
    protected Vector2 _localSize;

    [HideInInspector, SerializeField]
    private Rect _part = new Rect(0, 0, 1, 1);
    
    protected virtual void Start()
    {
    }

    /// <summary>
    /// 本地坐标长宽
    /// </summary>
    public override Vector2 LocalSize
    {
        get
        {
            return _localSize;
        }
    }

    public void UpdateSize(float width, float height)
    {
        _localSize.Set(width, height);
    }

    public override Rect Part
    {
        get
        {
            return _part;
        }
        set
        {
            // Every value is passed through Utils.Intersects with the unit rect before it is
            // stored.
            _part = Utils.Intersects(Rect.MinMaxRect(0, 0, 1, 1), value);
        }
    }
}
