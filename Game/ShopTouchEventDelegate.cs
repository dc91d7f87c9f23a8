/*
 * Controls the shop panel. Awake hides the object and registers handlers: the backdrop rectangle
 * swallows every touch, and the close button swaps press images and hides the shop. Show activates
 * the panel, plays the show animations, fades the backdrop in, refreshes balances and every
 * ShopItem, and may open the first-purchase dialog. Hide plays the hide animations and fades out,
 * and OnHideEnd deactivates the panel.
 */
using Lantevan;
using UnityEngine;
using System.Collections;

public class ShopTouchEventDelegate : SingletonMonoBehaviour<ShopTouchEventDelegate>
{
    public RGBARectangle shopMenu;
    public Sprite main;
    public Sprite closeBtn;
    public TextSprite gold;
    public TextSprite meritorious;
    public Sprite[] items;

	// Use this for initialization
	void Awake ()
	{
	    SingletonMonoBehaviour<ShopTouchEventDelegate>.instance.gameObject.SetActive(false);
	    InitShopTouchEvent();
	    InitCloseTouchEvent();
    }

    void InitShopTouchEvent()
    {
        // Handlers are added with += here, unlike the other panels, which assign them with =.
        shopMenu.touchDown += (wrapper) => true;
        shopMenu.touchUp += (wrapper) => true;
        shopMenu.touchClick += (wrapper) => true;
    }

    void InitCloseTouchEvent()
    {
        closeBtn.touchDown += (wrapper) =>
        {
            closeBtn.SetImage("shop_close_press");
            return true;
        };
        closeBtn.touchUp += (wrapper) =>
        {
            closeBtn.SetImage("shop_close");
            return true;
        };
        closeBtn.touchClick += (wrapper) =>
        {
            closeBtn.SetImage("shop_close");
            Hide();

            SingletonMonoBehaviour<UISound>.instance.Play("common_button");
            return true;
        };
    }

    /// <summary>
    /// Alpha rises by 1.8 per second until it reaches about 0.6, which takes roughly a third of a
    /// second. The last step can overshoot slightly.
    /// </summary>
    IEnumerator FadeIn()
    {
        float alpha = 0;
        while (alpha < 0.6)
        {
            alpha += Time.deltaTime*1.8f;
            shopMenu.color = new Color(0, 0, 0, alpha);
            yield return 1;
        }
    }

    /// <summary>
    /// Mirrors FadeIn, going from 0.6 down to zero or just below it.
    /// </summary>
    IEnumerator FadeOut()
    {
        float alpha = 0.6f;
        while (alpha > 0f)
        {
            alpha -= Time.deltaTime * 1.8f;
            shopMenu.color = new Color(0, 0, 0, alpha);
            yield return 1;
        }
    }

    public void Show()
    {
        // This activates the panel and all its children, undoing the SetActive(false) in
        // OnHideEnd.
        shopMenu.gameObject.SetActiveRecursively(true);

        main.animation.Play("MainShow");
        shopMenu.animation.Play("ShopMenuShow");
        StartCoroutine(FadeIn());
        
        gold.Text = Profile.gold.ToString();
        meritorious.Text = Profile.meritorious.ToString();

        SingletonMonoBehaviour<UISound>.instance.Play("down_show");

        // Each entry in items needs a ShopItem component, or GetComponent returns null and Refresh
        // throws.
        for (int i = 0; i < items.Length; i++)
        {
            items[i].GetComponent<ShopItem>().Refresh();
        }

        DataAnalysis.ShowBank();

        // The first-purchase dialog appears only for non-paid users, and only until its ok button
        // sets hasShowed.
        if (!Profile.isPaidUser)
        {
            if (!FirstPurchaseDialog.hasShowed)
            {
                SingletonMonoBehaviour<FirstPurchaseDialog>.instance.Show();
            }
        }
    }

    /// <summary>
    /// Regaining focus rereads gold and meritorious into the labels, so balances changed while the
    /// app was away show up.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            UpdateProfile();
        }
    }

    public void Hide()
    {
        main.animation.Play("MainHide");
        shopMenu.animation.Play("ShopMenuHide");
        StartCoroutine(FadeOut());
    }

    public void OnShowEnd()
    {
    }

    public void OnHideEnd()
    {
        shopMenu.gameObject.SetActive(false);
    }


    public void UpdateProfile()
    {
        gold.Text = Profile.gold.ToString();
        meritorious.Text = Profile.meritorious.ToString();
    }
}
