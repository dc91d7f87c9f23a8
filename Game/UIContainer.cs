/*
 * Keeps an ordered list of BaseRectangle children, reparents each one added under this transform
 * and calls the virtual Layout after every add, remove or replace. The base Layout does nothing,
 * so subclasses decide the placement. When clipping is on, UpdateClipRectRecursively broadcasts a
 * clip rect to this object and its children.
 */
using System.Collections.Generic;
using UnityEngine;

// don not clip the children for speed
[AddComponentMenu("Lantevan2D/UI/Container")]
[ExecuteInEditMode]
public class UIContainer : Rectangle
{
    [SerializeField]
    [HideInInspector]
    private bool                                  _doClip;    // send message to change viewport
    
    [SerializeField]
    [HideInInspector]
    private List<BaseRectangle>                  _items = new List<BaseRectangle>();
    
    protected override void Start()
    {
        base.Start();
    }

    public void AddItem(BaseRectangle item)
    {
        _items.Add(item);
        // Items are reparented but never unparented or destroyed on removal; removal only resets
        // their Part and drops them from the list.
        item.transform.parent = transform;
        Layout();
    }

    public virtual void Layout()
    {
        
    }
    
    public void UpdateClipRectRecursively(Rect rect)
    {
        // BroadcastMessage reaches this GameObject and all its descendants, not only the listed
        // items.
        if(_doClip)
            BroadcastMessage("UpdateClipRect", rect);
    }

    public bool isCliped
    {
        get { return _doClip; }
        set
        {
            _doClip = value;
        }
    }
    
    public void RemoveItemAt(int index)
    {
        // An index out of range throws from the list before any Part is reset.
        BaseRectangle rect = _items[index];
        BaseRectangle [] rects = rect.GetComponentsInChildren <BaseRectangle>();
        if(rects != null)
        {
            for (int i = 0; i < rects.Length; i++)
            {
                // Setting Part to the unit rect on the item and on every BaseRectangle beneath it
                // clears any partial display left from clipping.
                rects[i].Part = new Rect(0, 0, 1, 1);
            }
        }
        _items.RemoveAt(index);
        Layout();
    }
    
    public void RemoveItem(BaseRectangle item)
    {
        BaseRectangle [] rects = item.GetComponentsInChildren <BaseRectangle>();
        if(rects != null)
        {
            for (int i = 0; i < rects.Length; i++)
            {
                rects[i].Part = new Rect(0, 0, 1, 1);
            }
        }
        _items.Remove(item);
        Layout();
    }

    public BaseRectangle this [int index]
    {
        get
        {
            return _items[index];
        }
        set
        {
            // Replacing an item runs Layout twice, once inside RemoveItemAt and once after the
            // insert.
            RemoveItemAt(index);
            _items.Insert(index, value);
            value.transform.parent = transform;
            Layout();
        }
    }
    
    public int Count
    {
        get 
        {
            return _items.Count;
        }
    }
}
