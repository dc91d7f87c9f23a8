/*
 * Wires this object's Sprite touch callbacks in Awake, so that a click passes its index, with
 * false, to the factory menu's FactoryTouchEventDelegate.UpdateAttribute. IsSale shows or hides
 * the child "Sale" object and looks that child up itself if Awake has not run yet.
 */
using UnityEngine;

public class CarAttribute : MonoBehaviour
{
	Sprite _item;
	
	public GameObject factoryMenu;
	public int index;
	
	GameObject _sale;
	
	// Use this for initialization
	void Awake () {
		_item = (Sprite)gameObject.GetComponent(typeof(Sprite));
		_item.touchDown = OnTouchDown;
		_item.touchUp = OnTouchUp;
		_item.touchClick = OnClick;
		_item.isTouchAble = true;
		_sale = transform.Find("Sale").gameObject;
	}
	
	private bool OnTouchDown(TouchWrapper wrapper)
	{
		return false;
	}
	
	public bool IsSale
	{
		set
		{
			if(_sale == null)
				_sale = transform.Find("Sale").gameObject;
			_sale.SetActive(value);
		}
	}
	
	private bool OnTouchUp(TouchWrapper wrapper)
	{
		return true;
	}
	
	private bool OnClick(TouchWrapper wrapper)
	{
		factoryMenu.GetComponent<FactoryTouchEventDelegate>().UpdateAttribute(index, false);
		return true;
	}
}
