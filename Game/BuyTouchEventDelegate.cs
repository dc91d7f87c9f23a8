/*
 * Runs a quantity-and-price buy dialog. Show(page, price) resets the amount to 1, picks the title
 * and icon for page 1 or 2, and starts the show animations and a backdrop fade. The plus and minus
 * buttons change the amount and redraw the total as amount times price. OK takes that total from
 * Profile.meritorious when it is enough, and then adds nitro or shock units or raises the gun
 * level once per unit. It then refreshes the factory menu and hides; otherwise it opens the
 * not-enough-glory dialog. mask.isTouchAble is set true by Show and Hide and cleared by OnShowEnd
 * and OnHideEnd.
 */
using UnityEngine;
using System.Collections;

public class BuyTouchEventDelegate : MonoBehaviour {
		
		public GameObject controller;
		public RGBARectangle buyMenu;
		public GameObject factoryMenu;
		public GameObject gunShopMenu;
		/// <summary>
		/// Units chosen: Show resets this to 1, and the minus handler keeps it at zero or above.
		/// </summary>
		private int _amount = 1;
		public RGBARectangle mask;
		public Sprite topic;
		public TextSprite amount;
		public Sprite main;
		public GameObject buy;
		public Sprite plus;
		public Sprite minus;
		public Sprite icon;
		public Sprite okBtn;
		public Sprite cancelBtn;
		/// <summary>
		/// Chooses what OK buys: 1 adds nitro, 2 adds shock, 3 upgrades the gun level.
		/// </summary>
		private int _page;
		/// <summary>
		/// Price of a single unit, set by Show and multiplied by _amount for both the label and the
		/// charge.
		/// </summary>
		private int _price;
		public TextSprite buyPrice;
		
		private void Awake(){			
			InitBuyTouchEvent();
			InitPlusTouchEvent();
			InitMinusTouchEvent();
			InitOkTouchEvent();
			InitCancelTouchEvent();			
		}
		
		private void InitBuyTouchEvent(){
			buyMenu.touchDown += delegate(TouchWrapper wrapper){
				return true;
			};
		}
		
		private void InitPlusTouchEvent(){
			plus.touchDown += delegate(TouchWrapper wrapper){
				plus.SetImage(menu.R.buy_plus_text_press);
				return true;
			};
			
			plus.touchUp += delegate(TouchWrapper wrapper){
				plus.SetImage(menu.R.buy_plus_text);
				return true;
			};
			
			plus.touchClick += delegate(TouchWrapper wrapper){
				_amount++;
				amount.Text = _amount.ToString();
				// The total is recomputed from scratch, e.g. price 50 with the amount going from 2
				// to 3 shows 150.
				buyPrice.Text = (_amount * _price).ToString();
				
				SingletonMonoBehaviour<UISound>.instance.Play("upgrade_click");
				return true;
			};
		}
		
		private void InitMinusTouchEvent(){
			minus.touchDown += delegate(TouchWrapper wrapper){
				minus.SetImage(menu.R.buy_minus_text_press);
				return true;
			};
			
			minus.touchUp += delegate(TouchWrapper wrapper){
				minus.SetImage(menu.R.buy_minus_text);
				return true;
			};
			
			minus.touchClick += delegate(TouchWrapper wrapper){
				// At zero the click changes nothing and plays no sound.
				if(_amount > 0){
					_amount--;
					amount.Text = _amount.ToString();
					buyPrice.Text = (_amount * _price).ToString();
					
					SingletonMonoBehaviour<UISound>.instance.Play("upgrade_click");
				}
				return true;
			};
		}
		
		private void InitOkTouchEvent(){
			okBtn.touchDown += delegate(TouchWrapper wrapper){
				okBtn.transform.GetChild(0).gameObject.SetActive(true);
				return true;
			};
			
			okBtn.touchUp += delegate(TouchWrapper wrapper){
				okBtn.transform.GetChild(0).gameObject.SetActive(false);
				return true;
			};
			
			okBtn.touchClick += delegate(TouchWrapper wrapper){
				// The charge uses the same product as the label, e.g. price 50 times amount 3
				// needs at least 150. Amount 0 costs 0, passes the check and adds nothing.
				if(Profile.meritorious >= _price * _amount){
					Profile.meritorious -= _price * _amount;
					
					// The profile display is refreshed right after the deduction, before the
					// page-specific count is updated.
					factoryMenu.GetComponent<FactoryTouchEventDelegate>().UpdateProfile();
					
					if(_page == 1){
						Profile.NitroCount += _amount;
						factoryMenu.GetComponent<FactoryTouchEventDelegate>().UpdateNitroValue();
					}else if(_page == 2){
						Profile.ShockCount += _amount;
						factoryMenu.GetComponent<FactoryTouchEventDelegate>().UpdateShockValue();
					}else if(_page == 3){
						// One level per unit paid for, as nitro and shock add one item per unit.
						for(int i = 0; i < _amount; i++){
							// Each call raises the gun by one level, so amount 3 calls it three
							// times.
							gunShopMenu.GetComponent<GunShopTouchEventDelegate>().UpgradeGunLevel();
						}
					}
					
					// Hide runs only when the purchase succeeds; on failure this dialog stays open
					// while the confirm dialog appears.
					Hide();								
					SingletonMonoBehaviour<UISound>.instance.Play("buy_ok");
				} else {
					SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.ShowNoEnoughGlory();
					SingletonMonoBehaviour<UISound>.instance.Play("upgrade_click");
				}
				return true;
			};
		}
		
		private void InitCancelTouchEvent(){
			cancelBtn.touchDown += delegate(TouchWrapper wrapper){
				cancelBtn.SetImage(menu.R.confirm_cancel_press);
				return true;
			};
			
			cancelBtn.touchUp += delegate(TouchWrapper wrapper){
				cancelBtn.SetImage(menu.R.confirm_cancel);
				return true;
			};
			
			cancelBtn.touchClick += delegate(TouchWrapper wrapper){
				Hide();
				SingletonMonoBehaviour<UISound>.instance.Play("upgrade_click");
				return true;
			};
		}
		
		IEnumerator FadeIn(){
			float alpha = 0f;
			// Alpha rises by 1.8 per second, reaching 0.6 in about a third of a second. It may end
			// slightly above 0.6, and `yield return 1` waits one frame per step.
			while(alpha < 0.6){
				alpha += Time.deltaTime * 1.8f;
				buyMenu.color = new Color(0,0,0,alpha);
				yield return 1;
			}
		}
				
		IEnumerator FadeOut(){
			float alpha = 0.6f;
			// Falls from 0.6 until the first value at or below zero, so the last colour set can be
			// slightly negative in alpha.
			while(alpha > 0){
				alpha -= Time.deltaTime * 1.8f;
				buyMenu.color = new Color(0,0,0,alpha);
				yield return 1;
			}
		}
		
		public void Show(int page, int price){	
			mask.isTouchAble = true;
			// The main panel starts at zero scale before MainShow plays.
			main.transform.localScale = new Vector3(0, 0, 1f);
			buyMenu.gameObject.SetActiveRecursively(true);
			
			_page = page;
			// The amount resets to 1 on every show, so each of the three pages shows the
			// single-unit price as the starting total.
			_amount = 1;
			amount.Text = _amount.ToString();
			_price = price;
			
			main.animation.Play("MainShow");
			buyMenu.animation.Play("BuyMenuShow");	
			
			StartCoroutine(FadeIn());
			
			if(page == 1){				
				topic.SetImage("buy_buy_nitro_text");
				buyPrice.Text = _price.ToString();				
				icon.SetImage(menu.R.factory_nitro_icon);				
			}else if(page == 2){				
				topic.SetImage("buy_buy_shock_text");
				buyPrice.Text = _price.ToString();			
				icon.SetImage(menu.R.factory_shock_icon);
			} else if(page == 3){
				// Page 3 sets only the price; the title and icon keep whatever images they last
				// had.
				buyPrice.Text = _price.ToString();
			}		
			
			// Turns off the OK button's pressed highlight, which is its first child.
			okBtn.transform.GetChild(0).gameObject.SetActive(false);
			
			SingletonMonoBehaviour<UISound>.instance.Play("buy_show");
		}
		
		public void Hide(){	
			// The mask stays touchable through the hide animation; OnHideEnd clears it and
			// deactivates the menu.
			mask.isTouchAble = true;
		
			main.animation.Play("MainHide");
			buyMenu.animation.Play("BuyMenuHide");
			StartCoroutine(FadeOut());
		}
		
		public void OnShowEnd(){
			mask.isTouchAble = false;
		}
		
		public void OnHideEnd(){
			buyMenu.gameObject.SetActiveRecursively(false);
			mask.isTouchAble = false;
		}
}
