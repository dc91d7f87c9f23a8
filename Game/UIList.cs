/*
 * Turns the container into a scrolling list, laid out along x when isLandscape is set and along y
 * otherwise, with one slot every _itemSize units. Touch handlers drag all items together and track
 * a smoothed velocity. On release, _inAutoLayout makes Update continue the motion. In free mode,
 * that velocity decays and the items spring back inside the list bounds. With forcedItem set, the
 * list instead glides to a chosen item, settles it on the list centre and reports its index
 * through delegateItemForced.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Lantevan2D/UI/List")]
[ExecuteInEditMode]
public class UIList : UIContainer
{
    public bool                         isLandscape = true;

    public bool forcedItem = false;
    /// <summary>
    /// Called with the index of the item that ends up on the list centre after a snap.
    /// </summary>
    public DelegateItemForced           delegateItemForced;

    /// <summary>
    /// In free mode this is a per-frame displacement; in snap mode it is a speed in units per
    /// second.
    /// </summary>
    private float                       _movingV = 0;
    private bool                        _inAutoLayout = false;
    private bool                        _moved = false;

    public int                          startSpace = 0;

    [HideInInspector]
    [SerializeField]
    private float                       _itemSize = 10;
    
    private int _forcedItemIndex;
    
    public float                        ItemSize
    {
        set
        {
            _itemSize = value;
            Layout();
        }
        get
        {
            return _itemSize;
        }
    }

    public override void Layout()
    {
        LayoutTo(0);
    }

    public void LayoutTo(int index)
    {
        base.Layout();
        if(isLandscape)
        {
            
            // With xMin 0, an itemSize of 100, a startSpace of 10 and an index of 0, item centres
            // fall at 60, 160 and 260. An index of 2 shifts everything left by 200, so item 2
            // lands where item 0 would otherwise be.
            Vector2 pos = new Vector2(LossyBound.xMin - _itemSize * index + startSpace, LossyBound.center.y);
            for (int i = 0; i < Count; i++)
            {
                pos.x += _itemSize / 2;
                this[i].position = pos;
                pos.x += _itemSize / 2;
            }
        }
        else
        {
            // The vertical case uses local coordinates, starting from the top edge (half the
            // height above the origin), with x fixed at 0, and steps downward.
            Vector2 pos = new Vector2(0, LossyBound.height / 2 + _itemSize * index - startSpace);

            for (int i = 0; i < Count; i++)
            {
                pos.y -= _itemSize / 2;
                this[i].localPosition = pos;
                pos.y -= _itemSize / 2;
            }
        }
    }

    // delegate
    private void Awake()
    {
        touchDown += OnDownEvent;
        touchMove += OnMoveEvent;
        touchUp   += OnUpEvent;
        needNotifyUp = false;
    }

    private bool OnDownEvent(TouchWrapper wrapper)
    {
        _movingV = 0;
        _moved = false;
        return true;
    }

    private bool OnMoveEvent(TouchWrapper wrapper)
    {
        if(isLandscape)
        {
            if(!_moved)
            {
                // Once the drag passes 5 units from the touch-down point along the scroll axis,
                // every item gets an immediate up notification; _moved keeps that to once per
                // gesture.
                if(Mathf.Abs(TouchWrapper.position.x - wrapper.downPosition.x) > 5)
                {
                    _moved = true;
                    for (int i = 0; i < Count; i++)
                    {
                        this[i].notifyUpimmediately(wrapper);
                    }
                }
            }
            MoveChildren(wrapper.deltaPosition.x, 0);
             // The velocity is the average of the previous value and the latest delta: 4 followed
             // by a delta of 10 gives 7.
             _movingV         = (_movingV + wrapper.deltaPosition.x) / 2;
        }
        else
        {
            if(!_moved)
            {
                if(Mathf.Abs(TouchWrapper.position.y - wrapper.downPosition.y) > 5)
                {
                    _moved = true;
                    for (int i = 0; i < Count; i++)
                    {
                        this[i].notifyUpimmediately(wrapper);
                    }
                }
            }
            
            MoveChildren(0, wrapper.deltaPosition.y);
            _movingV         = (_movingV + wrapper.deltaPosition.y) / 2;
        }
        
        
        return true;
    }
    
    private bool OnUpEvent(TouchWrapper wrapper)
    {
        // One extra step of the last velocity is applied on release before auto layout takes over.
        if(isLandscape)    
            MoveChildren(_movingV, 0);
        else
            MoveChildren(0, _movingV);
        _inAutoLayout = true;
        if(forcedItem)
        {
            ForcedItem();
        }
        return true;
    }
    
    public void StartAutoLayout()
    {
        _inAutoLayout = true;
    }

    public void MoveChildren(float dx, float dy)
    {
        for (int i = 0; i < Count; i++)
        {
            this[i].Move(dx, dy);
        }
        
        UpdateClipRectRecursively(LossyBound);
    }

    private void UpdateIfNotForced()
    {
        // The velocity is pulled toward zero by 12 units per second without crossing it. With
        // _movingV at 0.1 and a frame of 0.016s, the decay is 0.192, so the velocity becomes 0.
        float decay = Time.deltaTime * 12;
        
        
        if(_movingV > 0)
            _movingV = _movingV - decay < 0 ? 0 : _movingV - decay;
        else if(_movingV < 0)
            _movingV = _movingV + decay > 0 ? 0 : _movingV + decay;

        if(isLandscape)
        {
            MoveChildren(_movingV, 0);
            if(Count > 0)
            {
                Rect firstBound = this[0].LossyBound;
                Rect lastBound = this[Count - 1].LossyBound;
                Rect listBound = LossyBound;
                // If the first item sits past the start (left edge plus startSpace), or the whole
                // row is narrower than the list, the first item is pinned to the start. Otherwise,
                // a last item short of the right edge is pinned to that edge.
                if(firstBound.xMin > listBound.xMin + startSpace  || lastBound.xMax - firstBound.xMin < listBound.width)
                {
                    MoveChildren(listBound.xMin + startSpace - firstBound.xMin, 0);
                    _inAutoLayout = false;
                }
                else if(lastBound.xMax < listBound.xMax)
                {
                    MoveChildren(listBound.xMax - lastBound.xMax, 0);
                    _inAutoLayout = false;
                }
            }
        }
        else
        {
            MoveChildren(0, _movingV);
            if(Count > 0)
            {
                Rect firstBound = this[0].LossyBound;
                Rect lastBound = this[Count - 1].LossyBound;
                Rect listBound = LossyBound;
                // The vertical case mirrors the horizontal one with y pointing up: the top of the
                // first item is pinned to yMax - startSpace, and the bottom of the last item is
                // pinned to yMin.
                if(firstBound.yMax < listBound.yMax - startSpace || firstBound.yMax - lastBound.yMin < listBound.height)
                {
                    MoveChildren(0, listBound.yMax - startSpace - firstBound.yMax);
                    _inAutoLayout = false;
                }
                else if(lastBound.yMin > listBound.yMin)
                {
                    MoveChildren(0, listBound.yMin - lastBound.yMin);
                    _inAutoLayout = false;
                }
            }
        }
        
        
        // Auto layout ends once the velocity reaches zero, even if no edge was hit.
        if(_movingV == 0)
            _inAutoLayout = false;
    }
    
    private void ForcedItem()
    {
        if(isLandscape)
        {
            for (int i = 0; i < Count; i++)
            {
                float dx = this[i].position.x - position.x;

                if (dx > 0)
                {
                    // The first item right of the list centre is picked when the list was moving
                    // left, and the one before it otherwise. The clamp keeps the index in range,
                    // so i=0 with a rightward motion gives 0 rather than -1.
                    _forcedItemIndex = _movingV < 0 ? i : i - 1;
                    _forcedItemIndex = _forcedItemIndex < 0 ? 0 : _forcedItemIndex > Count - 1 ? Count - 1 : _forcedItemIndex;
                    // The snap always starts at 1000 units per second in the positive direction
                    // (negative for vertical lists); UpdateIfForced corrects the direction.
                    _movingV = 1000;     
                    return;
                }
            }
            _forcedItemIndex = Count - 1;
            _movingV = 1000;
        }
        else
        {
            for (int i = 0; i < Count; i++)
            {
                float dy = this[i].position.y - position.y;

                if (dy < 0)
                {
                    _forcedItemIndex = _movingV > 0 ? i : i - 1;
                    _forcedItemIndex = _forcedItemIndex < 0 ? 0 : _forcedItemIndex > Count - 1 ? Count - 1 : _forcedItemIndex;
                    _movingV = -1000;
                    return;
                }
            }
            _forcedItemIndex = Count - 1;
            _movingV = -1000;
        }
    }
    
    private void UpdateIfForced()
    {
        // An empty list has no item to snap to.
        if(Count == 0)
        {
            _inAutoLayout = false;
            return;
        }
        if(isLandscape)
        {
            float dx = this[_forcedItemIndex].position.x - position.x;
            // Whenever the target lies on the side the list is moving toward, the speed flips sign
            // and halves.
            if ( (_movingV > 0 && dx > 0) || (_movingV < 0 && dx < 0))
            {
                // Halving from 1000 gives 500, 250, 125, 62.5, 31.25, 15.625 and 7.8125; at that
                // last value, under 10, the target is snapped exactly onto the centre and the
                // delegate fires.
                _movingV = -_movingV / 2;
                if (Mathf.Abs(_movingV) < 10)
                {
                    MoveChildren(-dx, 0);
                    _inAutoLayout = false;
                    if(delegateItemForced != null)
                    {
                        delegateItemForced(_forcedItemIndex);
                    }
                    return;
                }
            }
            
            MoveChildren(_movingV * Time.deltaTime, 0);
        }
        else
        {
            float dy = this[_forcedItemIndex].position.y - position.y;
            if ( (_movingV > 0 && dy > 0) || (_movingV < 0 && dy < 0))
            {
                _movingV = -_movingV / 2;
                if (Mathf.Abs(_movingV) < 10)
                {
                    MoveChildren(0, -dy);
                    _inAutoLayout = false;
                    if(delegateItemForced != null)
                    {
                        delegateItemForced(_forcedItemIndex);
                    }
                    return;
                }
            }
            
            MoveChildren(0, _movingV * Time.deltaTime);
        }
    }

    protected override void Update()
    {
        base.Update();

        if (_inAutoLayout)
        {
            if(forcedItem)
                UpdateIfForced();
            else
                UpdateIfNotForced();
        }
        
        
        // This runs every frame, not just while scrolling, so clipped children keep tracking the
        // list bounds; it has no effect unless clipping is on.
        UpdateClipRectRecursively(LossyBound);
    }

    public delegate void DelegateItemForced(int index);
}
