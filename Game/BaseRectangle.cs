/*
 * Abstract 2D rectangle component that gives subclasses a world-space bound, position helpers and
 * per-frame touch dispatch, and each subclass supplies LocalSize and Part. LossyBound centres
 * LocalSize, scaled by the absolute lossy scale, on the transform position. TouchBound is either a
 * custom local rect or the Part fraction of that bound. Each Update runs the trans, rotate and
 * scale animation arrays in that order and clears _notifyUp. Then, when isTouchAble, it routes
 * TouchWrapper.touchType to a down, move or up check that queues this object with
 * GameManager.instance.AddSpriteToHit. The pressed flag is set from outside through markPressed
 * and gates the move and up checks.
 */
using System;
using UnityEngine;

/// <summary>
/// 渲染组件,没挂在GameObject上面事情更少
/// </summary>
public abstract class BaseRectangle : MonoBehaviour
{
    /// <summary>
    /// 位移动画
    /// </summary>
    public TransAnimation[] trans;

    /// <summary>
    /// 旋转动画
    /// </summary>
    public RotateAnimation[] rotate;

    /// <summary>
    /// 缩放动画
    /// </summary>
    public ScaleAnimation[] scale;
    /// <summary>
    /// 是否需要接受触屏事件
    /// </summary>
    public bool isTouchAble;

    /// <summary>
    /// 触屏按下事件
    /// </summary>
    public DelegateTouch touchDown;

    /// <summary>
    /// 触屏移动对象
    /// </summary>
    public DelegateTouch touchMove;

    /// <summary>
    /// 触屏放开
    /// </summary>
    public DelegateTouch touchUp;

    /// <summary>
    /// 触屏点击
    /// </summary>
    public DelegateTouch touchClick;

    /// <summary>
    /// Touch area relative to position: its x and y offsets, like its width and height, are
    /// multiplied by the signed lossyScale, and it is read only while _isCustomTouchBound is true.
    /// </summary>
    [HideInInspector, SerializeField]
    private Rect _localTouchRect;

    [HideInInspector, SerializeField]
    private bool _isCustomTouchBound;

    /// <summary>
    /// 标示是否点击事件
    /// </summary>
    private bool _isPressed;

    /// <summary>
    /// When false, a held touch that leaves TouchBound keeps reporting moves, and lifting it
    /// outside still queues touchUp; when true, leaving the bound ends the press at once with a
    /// touchUp.
    /// </summary>
    public bool needNotifyUp = true;

    /// <summary>
    /// The local size in Unity unit, not multiply transform.localScale;
    /// </summary>
    public abstract Vector2 LocalSize
    {
        get;
    }

    /// <summary>
    /// Fraction of the full rect in use, with x, y, width and height in units of the bound;
    /// TouchBound and UpdateClipRect both rely on this scale.
    /// </summary>
    public abstract Rect Part
    {
        get;
        set;
    }

    /// <summary>
    /// Set whenever a touchUp hit is queued; Update clears it before the touch checks and
    /// notifyUpimmediately clears it too, so it reflects only the latest frame.
    /// </summary>
    private bool _notifyUp;

    private void Awake()
    {
        
    }

    //-------------Public interfaces------------

    protected virtual void Start()
    {
    }

    /// <summary>
    /// Example: LocalSize (2, 1), lossyScale (-3, 2) and position (10, 5) give a 6 by 2 rect at (7,
    /// 4); taking the absolute value keeps the width positive when mirrored.
    /// </summary>
    public virtual Rect LossyBound
    {
        get
        {
            Vector2 localSize = LocalSize;
            Vector2 worldPos = position;
            Vector3 lossyScale = transform.lossyScale;

            localSize.x *= Math.Abs(lossyScale.x);
            localSize.y *= Math.Abs(lossyScale.y);

            return new Rect(worldPos.x - localSize.x / 2, worldPos.y - localSize.y / 2,
                                localSize.x, localSize.y);
        }
    }


    public Rect TouchBound
    {
        get
        {
            if (_isCustomTouchBound)
            {
                Vector2 worldPos = position;
                Vector3 lossyScale = transform.lossyScale;

                return new Rect(worldPos.x + _localTouchRect.x * lossyScale.x, worldPos.y + _localTouchRect.y * lossyScale.y,
                                    _localTouchRect.width * lossyScale.x, _localTouchRect.height * lossyScale.y);
            }
            else
            {
                Rect lossyBound = LossyBound;
                Rect part = Part;

                // Part is a fraction of LossyBound: bound (7, 4, 6, 2) with Part (0.5, 0, 0.5, 1)
                // gives (10, 4, 3, 2), its right half.
                return new Rect(lossyBound.x + lossyBound.width * part.x, lossyBound.y + lossyBound.height * part.y,
                                    lossyBound.width * part.width, lossyBound.height * part.height);
            }
        }
    }

    /// <summary>
    /// 设置描述点击区域的自定义矩形框（相对于自身位置的local坐标）
    /// </summary>
    public void SetLocalTouchBound(Rect bd)
    {
        // Only stores the rect; IsCustomTouchBound must also be true for TouchBound to use it.
        _localTouchRect = bd;
    }

    public Rect CustomLocalTouchRect
    {
        get
        {
            return _localTouchRect;
        }
    }

    public bool IsCustomTouchBound
    {
        get
        {
            return _isCustomTouchBound;
        }
        set
        {
            _isCustomTouchBound = value;
        }
    }

    /// <summary>
    /// Judge relative to coordinate.
    /// </summary>
    public bool Contains(Vector2 point)
    {
        // Tests the full LossyBound, so Part and any custom touch rect are ignored here.
        return LossyBound.Contains(point);
    }

    /// <summary>
    /// Judge intersect relative to coordinate.
    /// </summary>
    public bool Intersects(Rect rect)
    {
        Rect bound = LossyBound;
        // Strict comparisons: rects that only share an edge do not count as intersecting.
        return (bound.xMax > rect.xMin) && (bound.xMin < rect.xMax) && (bound.yMax > rect.yMin) && (bound.yMin < rect.yMax);
    }

    public void UpdateClipRect(Rect clipRect)
    {
        Rect selfRect = LossyBound;
        Rect intersectRect = Utils.Intersects(selfRect,clipRect);
        // The rect from Utils.Intersects is expressed as fractions of this bound: a bound with
        // xMin 0 and width 10, and a returned rect from x 2 to 7, give Part x from 0.2 to 0.7.
        float x = (intersectRect.xMin - selfRect.xMin) / selfRect.width;
        float xMax = (intersectRect.xMax - selfRect.xMin) / selfRect.width;
        float y = (intersectRect.yMin - selfRect.yMin) / selfRect.height;
        float yMax = (intersectRect.yMax - selfRect.yMin) / selfRect.height;
        Part = Rect.MinMaxRect(x, y, xMax, yMax);
    }

    public Vector2 position
    {
        get
        {
            return new Vector2(transform.position.x, transform.position.y);
        }
        set
        {
            transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    public Vector2 localPosition
    {
        get
        {
            return new Vector2(transform.localPosition.x, transform.localPosition.y);
        }
        set
        {
            transform.localPosition = new Vector3(value.x, value.y, transform.localPosition.z);
        }
    }

    /// <summary>
    /// Set position relative to right-middle and with local coordinate.
    /// </summary>
    public void SetLocalRM(float x, float y)
    {
        // Offsets by half the unscaled LocalSize width: x 10 with width 4 puts the centre at 8.
        localPosition = new Vector2(x - LocalSize.x / 2, y);
    }

    /// <summary>
    /// Set position relative to left-middle and with local coordinate.
    /// </summary>
    public void SetLocalLM(float x, float y)
    {
        localPosition = new Vector2(x + LocalSize.x / 2, y);
    }

    /// <summary>
    /// Set position relative to left-middle.
    /// </summary>
    public void SetLM(float x, float y)
    {
        // Unlike SetLocalLM, this works in world space and uses the scaled bound width.
        Rect bound = LossyBound;
        position = new Vector2(x + bound.width / 2, y);
    }
    
    /// <summary>
    /// Move relative to current place.
    /// </summary>
    public void Move(float dx, float dy)
    {
        position = position + new Vector2(dx, dy);
    }

    /// <summary>
    /// 监听按下事件
    /// </summary>
    private void checkTouchDown()
    {
        Vector2 pos = TouchWrapper.position;

        //UI事件下降，所以只有当UI图片区域符合触屏区域才回调按下事件
        if (this.TouchBound.Contains(pos)&&touchDown!=null)
        {
            // Queued only when a touchDown handler exists; the pressed flag is not set here but
            // through markPressed.
            GameManager.instance.AddSpriteToHit(this);
        }
    }

    /// <summary>
    /// 标记触屏状态
    /// </summary>
    public void markPressed(bool isPressed)
    {
        _isPressed = isPressed;
    }

    /// <summary>
    /// 检测触屏放开 
    /// </summary>
    private void checkTouchUp()
    {
        // A lift with no recorded press is ignored.
        if (!_isPressed)
        {
            return;
        }

        Vector2 pos = TouchWrapper.position;

        //触碰范围包含了移动范围
        if (this.TouchBound.Contains(pos))
        {
            // flag keeps the object from being queued twice when both touchClick and touchUp are
            // set.
            bool flag = false;
            if (touchClick != null)
            {
                GameManager.instance.AddSpriteToHit(this);
                flag = true;
            }
            if (touchUp != null)
            {
                _notifyUp = true;  //触发给IOS端的touchUp
                if (!flag)
                {
                    GameManager.instance.AddSpriteToHit(this); //合并触发
                }
            }
            // A lift inside always ends the press, even with no handlers; a lift outside ends it
            // only when needNotifyUp is false, and otherwise _isPressed stays set.
            _isPressed = false;
        }
        else if(!needNotifyUp)
        {
            if (touchUp != null)
            {
                _notifyUp = true;  //触发给IOS端的touchUp
                GameManager.instance.AddSpriteToHit(this);
            }
            _isPressed = false;
        }
    }

    /// <summary>
    /// 检测触屏移动事件 
    /// </summary>
    private void checkTouchMoved()
    {
        Vector2 pos = TouchWrapper.position;

        //触碰范围包含了移动范围
        if (this.TouchBound.Contains(pos) && _isPressed ||
            (_isPressed && !needNotifyUp))
        {
            // Reached while pressed, either inside the bound or with needNotifyUp false.
            if (touchMove != null)
            {
                GameManager.instance.AddSpriteToHit(this);
            }
        }

        else if (_isPressed)
        {
            // Leaving the bound while pressed with needNotifyUp true ends the press early and
            // queues touchUp.
            if (touchUp != null)
            {
                GameManager.instance.AddSpriteToHit(this);
                _notifyUp = true;
            }

            _isPressed = false;
        }
    }

    public bool notifyUp
    {
        get
        {
            return _notifyUp;
        }
    }
    /// <summary>
    /// Invokes touchUp directly instead of queuing a hit, and clears both flags so later checks
    /// treat the touch as released; does nothing unless pressed.
    /// </summary>
    public void notifyUpimmediately(TouchWrapper wrapper)
    {
        if (_isPressed)
        {
            _notifyUp = false;
            _isPressed = false;
            if (touchUp != null)
            {
                touchUp(wrapper);
            }
        }
    }
    protected virtual void Update()
    {
        if (trans != null)
        {
            for (int i = 0; i < trans.Length; i++)
            {
                trans[i].ExcuteOn(this);
            }
        }

        if (rotate != null)
        {
            for (int i = 0; i < rotate.Length; i++)
            {
                rotate[i].ExcuteOn(this);
            }
        }

        if (scale != null)
        {
            for (int i = 0; i < scale.Length; i++)
            {
                scale[i].ExcuteOn(this);
            }
        }
        
        //------- 检查触屏 

        _notifyUp = false;

        // _notifyUp was just reset, so notifyUp reports only an up found in this frame; touch
        // types other than the three cases do nothing.
        if (isTouchAble)
        {
            switch (TouchWrapper.touchType)
            {
                case TouchType.TouchDown:
                    checkTouchDown();
                    break;

                case TouchType.TouchMove:
                    checkTouchMoved();
                    break;

                case TouchType.TouchUp:                    
                    checkTouchUp();
                    break;
            }
        }
    }
}
