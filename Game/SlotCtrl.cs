/*
 * Controls the slot panel. Awake hides it, shows balances, and wires a full-screen mask that takes
 * touches, an add button that opens the shop, and a close button that hides the panel. Show
 * reactivates the panel, restarts the entry animation from zero scale, resets every SlotItem to
 * idle and refreshes the balances.
 */
using Lantevan;
using UnityEngine;

public class SlotCtrl : SingletonMonoBehaviour<SlotCtrl>
{
    public TextSprite coin;
    public TextSprite glory;
    public Sprite add;
    public Sprite close;

    public RGBARectangle mask;

    public Animation main;

    public SlotItem[] items;

    void Awake()
    {
        SingletonMonoBehaviour<SlotCtrl>.instance.gameObject.SetActive(false);

        // Balances are read here and on each Show. Changes made while the panel is open, such as
        // after buying in the shop opened by add, appear only after another call.
        SingletonMonoBehaviour<SlotCtrl>.instance.UpdateCoinAndGloryDisplay();

        mask.touchDown = (wrapper) => true;

        add.isTouchAble = true;
        add.touchDown = (wrapper) => 
        {
            add.SetImage(menu.R.common_add_press);
            return true;
        };

        add.touchUp = (wrapper) => 
        {
            add.SetImage(menu.R.common_add);

            return true;
        }; 

        add.touchClick = (wrapper) => 
        {
            SingletonMonoBehaviour<ShopTouchEventDelegate>.instance.Show();
            
            return true;
        };

        close.isTouchAble = true;
        close.touchDown = (wrapper) =>
        {
            close.SetImage(menu.R.shop_close_press);
            return true;
        };

        close.touchUp = (wrapper) =>
        {
            close.SetImage(menu.R.shop_close);
            return true;
        };

        close.touchClick = (wrapper) =>
        {
            gameObject.SetActive(false);

            return true;
        };
    }

    public void Show()
    {
        gameObject.SetActive(true);

        main.transform.localScale = new Vector3(0f, 0f, 1f);
        main.Play(); 

        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetToIdle();
        }


        UpdateCoinAndGloryDisplay(); 
	}

    public void UpdateCoinAndGloryDisplay()
    {
        // Appending string.Empty turns the numbers into text.
        coin.Text = Profile.gold + string.Empty;
        glory.Text = Profile.meritorious + string.Empty;
    }
}
