/*
 * Drives one shop button that switches between unlock, buy, remove, equip and select looks. It
 * does this by swapping its sprite, label, cost icon and cost digits, and by showing a sale tag
 * and an arrow for discounts. Show and Hide play the BuyShow clip forward or backward and track
 * visibility in _showing, while the touch handlers toggle the pressed overlay. The Set methods use
 * _self directly, so Awake must run first; its use of self fills the field.
 */
using UnityEngine;
using menu;

public class BuyButton : MonoBehaviour 
{		
	public Sprite label;
	public Sprite costIcon;
	public TextSprite costValue;
	public Sprite press;
	public GameObject arrow;
	public GameObject sale;
	
	private Sprite _self;
	private bool _showing;
	void Awake()
	{
		self.isTouchAble = true;
		
		self.touchDown = (TouchWrapper w)=>
		{
			press.gameObject.SetActive(true);	
			return true;
		};
		self.touchUp = (TouchWrapper w)=>
		{
			press.gameObject.SetActive(false);
			return true;
		};
		
		// The button starts as visible, so the first Show only re-enables touch and skips the
		// intro animation.
		_showing = true;
	}
	
	public void Show(bool showArrow = false)
	{
		self.isTouchAble = true;
		
		if(_showing)
			return;
		
		gameObject.SetActive(true);
		
		press.gameObject.SetActive(false);
		
		if(animation != null)
		{
			animation["BuyShow"].normalizedTime = 0f;
			animation["BuyShow"].speed = 1;
			animation.Play("BuyShow");	
		}
		
		_showing = true;
	}
	
	public Sprite self
	{
		get
		{
			if(_self == null)
				_self = GetComponent<Sprite>();
			
			return _self;
		}
	}
	
	public void Hide()
	{
		// Two Hide calls in a row deactivate the object on the second one. The first only plays
		// BuyShow backward from its end and leaves the object active.
		if(!_showing)
		{
			gameObject.SetActive(false);
			return;
		}
		
		self.isTouchAble = false;
		
		if(animation != null)
		{
			animation["BuyShow"].normalizedTime = 1f;
			animation["BuyShow"].speed = -1;
			animation.Play("BuyShow");
		}
		
		if(arrow != null)
		{
			arrow.SetActive(false);
		}
		
		_showing = false;
	}
	
	public void SetToUnlock(int coinCost, int gloryCost)
	{
		_self.SetImage(R.buy_btn_stype2);
        label.SetImage(R.buy_text_unlock);
		label.localPosition = new Vector2(15f, 20f);
		costIcon.gameObject.SetActive(true);
		// Gold is chosen whenever coinCost is positive; otherwise the glory price is shown, even
		// if it is 0.
		if(coinCost > 0)
		{
			costIcon.meshWrapper.ScaleFactor = new Vector2(1f, 1f);
			costIcon.SetImage(R.common_gold_icon);
			costValue.prefix = "num_golden";
			costValue.Text = coinCost.ToString();
		}
		else
		{
			costIcon.meshWrapper.ScaleFactor = new Vector2(0.8f, 0.8f);
			costIcon.SetImage(R.common_meritorious_icon);
			costValue.prefix = "num_blue";
			costValue.Text = gloryCost.ToString();
		}
		if(sale!=null)
		{
			sale.SetActive(false);
		}
		if(arrow != null)
		{
			arrow.SetActive(false);
		}
	}
	
	public void SetToBuy(int coinCost, int gloryCost, float disCount = 1)
	{
		_self.SetImage(R.buy_btn_stype2);
        label.SetImage(R.buy_text_buy);
        label.localPosition = new Vector2(8f, 20f);
		costIcon.gameObject.SetActive(true);
		
		float cost = 0;
		if(coinCost > 0)
		{
			costIcon.meshWrapper.ScaleFactor = new Vector2(1f, 1f);
			costIcon.SetImage(R.common_gold_icon);
			costValue.prefix = "num_golden";
			costValue.Text = coinCost.ToString();
			// For example, coinCost 199 with disCount 0.75 gives 149.25. The sale tag shows it as
			// 149 after the int cast, while costValue still shows 199.
			cost = coinCost * disCount;
		}
		else
		{
			costIcon.meshWrapper.ScaleFactor = new Vector2(0.8f, 0.8f);
			costIcon.SetImage(R.common_meritorious_icon);
			costValue.prefix = "num_blue";
			costValue.Text = gloryCost.ToString();
			cost = gloryCost * disCount;
		}
		
		if(sale!=null)
		{
			// Any discount below 1 shows the sale tag and the arrow. The default of 1 hides them
			// and restores the cost digits to full size.
			if(disCount < 1)
			{
				sale.SetActive(true);
				// Find returns null if sale has no child named FinalCost, and then this line
				// throws.
				sale.transform.Find("FinalCost").GetComponent<TextSprite>().Text = (int)cost + string.Empty;
				costValue.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
				Sprite saleText = sale.GetComponent<Sprite>();
				if(coinCost >0)
				{
					saleText.color = new Color(1f, 0.84705883f, 0f, 1f);
				}
				else
				{
					saleText.color = new Color(0.2f, 1f, 0.79607844f, 1f);
				}
			}
			else
			{
				sale.SetActive(false);
				costValue.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		if(arrow != null)
		{
			if(disCount < 1)
			{
				arrow.SetActive(true);
				arrow.animation.Play();
			}
			else
			{
				arrow.SetActive(false);
			}
		}
	}
	
	public void SetToRemove()
	{
		_self.SetImage(R.buy_btn_style1);
        label.SetImage(R.buy_text_remove);
        label.localPosition = new Vector2(0,0);
		costIcon.gameObject.SetActive(false);
		if(sale!=null)
		{
			sale.SetActive(false);
		}
		if(arrow != null)
		{
			arrow.SetActive(false);
		}
	}
	
	public void SetToEquip(bool showArrow = false)
	{
		_self.SetImage(R.buy_btn_style1);
        label.SetImage(R.buy_text_equip);
        label.localPosition = new Vector2(0, 0);
		costIcon.gameObject.SetActive(false);
		if(sale!=null)
		{
			sale.SetActive(false);
		}
		if(arrow != null)
		{
			if(showArrow)
			{
				arrow.SetActive(true);
				arrow.animation.Play();
			}
			else
			{
				arrow.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Unlike the other modes, this one leaves the arrow as the previous mode set it.
	/// </summary>
	public void SetToSelect()
	{
		_self.SetImage(R.buy_btn_style1);
        label.SetImage(R.factory_btn_text_selecte);
        label.localPosition = new Vector2(0, 0);
		costIcon.gameObject.SetActive(false);
		if(sale!=null)
		{
			sale.SetActive(false);
		}
	}
}
