/*
 * One purchasable pack in the shop. Awake reads the price and amount from IAPData by index, writes
 * them into text sprites, and wires touches. The item's own sprite draws only while pressed. A
 * click starts a payment through AndroidUtil.pay, unless a listed hack app is installed. Refresh
 * switches between a sale layout, showing the bonus percentage and final amount from ShopData, and
 * the normal layout.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    Sprite _self;
    TextSprite _cost;
    TextSprite _get;

    public GameObject sale;
    public TextSprite sendPercent;
    public TextSprite finalGet;

    /// <summary>
    /// Selects the pack in both IAPData and ShopData. It must be set before Awake, because prices
    /// are read there.
    /// </summary>
    public int index;

	// Use this for initialization
	void Awake ()
    {
        _self = GetComponent<Sprite>();
        _self.renderable = false;

        _cost = transform.Find("Cost").GetComponent<TextSprite>();
        _get = transform.Find("Get").GetComponent<TextSprite>();

        float cost = IAPData.GetCost(index);
        float get = IAPData.GetGet(index);

        // The dollar sign and decimal point are replaced by the letters d and p before display, so
        // a cost of 4.99 becomes "$4.99" and then "d4p99".
        string costStr = "$" + cost.ToString("0.00");

	    costStr = costStr.Replace('.', 'p');
	    costStr = costStr.Replace('$', 'd');

	    _cost.Text = costStr; 
        _get.Text = get.ToString("0"); 


        _self.touchDown = (wrapper) =>
        {
            _self.renderable = true;
            return true;
        };

        _self.touchUp = (wrapper) =>
        {
            _self.renderable = false;
            return true;
        };

        _self.touchClick = (wrapper) =>
        {
            // When that package is installed, the click only shows a toast through the Android
            // activity, and no payment starts.
            bool isIHack = PlatformUtil.isInstalled("cc.cz.madkite.freedom");

            if (isIHack)
            {
                using (AndroidJavaClass activityClass = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
                {
                    using (AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        activity.Call("toast", "we have detected an in-app purchase hack app, we will not continue to offer you any value-add items in this game.");
                    }
                }
                return true;
            }

            // The amount paid for comes from ShopData.FinalGet, not from the IAPData amount
            // written into the Get text in Awake.
            int actualGet = ShopData.FinalGet(index); 
            string name = ShopData.GetName(index);

            AndroidUtil.pay("Buy " + actualGet + " " + name + " in DeadCrossing",
                "Buy " + actualGet + " " + name + " will cost you $" + cost.ToString("0.00"),
                actualGet, cost, index, IAPData.GetPIDByIndex(index));
            SingletonMonoBehaviour<UISound>.instance.Play("upgrade_click");
            // Packs named "coins" are logged as Coin, and every other name as Glory.
            DataAnalysis.PreToBuy(cost, name == "coins" ? "Coin" : "Glory");
            return true;
        };
	}

    /// <summary>
    /// Credits a pack without payment. A non-paid user first gets 10000 gold and five each of Nitro
    /// and Shock. Then the profile UI is refreshed and all data saved.
    /// </summary>
    void TestBuy(int index)
    {
        if (!Profile.isPaidUser)
        {
            Profile.gold += 10000;
            Profile.NitroCount += 5;
            Profile.ShockCount += 5;
        }

        string name = ShopData.GetName(index);

        if (name == "coins")
        {
            Profile.BuyCoins(ShopData.FinalGet(index));
        }
        else
        {
            Profile.BuyGlory(ShopData.FinalGet(index));
        }

        SomeCallBacks.UpdateProfileUI();
        Global.SaveAllData();
    }

    public void Refresh()
    {
        if (ShopData.disCount[index])
        {
            sale.SetActive(true);
            // sendPercent holds a fraction followed by the letter b, so 0.25 displays as "25b".
            sendPercent.Text = (ShopData.sendPercent[index] * 100f).ToString("0") + "b";
            finalGet.Text = ShopData.FinalGet(index).ToString("0");

            // The Get text moves aside for the sale badge, and returns to its normal spot when no
            // discount applies.
            _get.localPosition = new Vector3(6f, 24f);

            return;
        }

        sale.SetActive(false);
        _get.localPosition = new Vector3(30f, 22f);
    }
}
