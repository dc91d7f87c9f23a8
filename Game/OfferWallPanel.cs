/*
 * A modal offer-wall panel with three sprite buttons. Each button scales to 1.2 on touch-down and
 * back to 1 on touch-up. Coins opens AarkiUtil's wall and glory opens ThirdPartUtil's, each logged
 * through DataAnalysis, while cancel hides the panel.
 */
using UnityEngine;

public class OfferWallPanel : SingletonMonoBehaviour<OfferWallPanel>
{
    public Sprite getCoins;
    public Sprite getGlory;
    public Sprite cancel;
    void Awake()
    {
        // Handlers are assigned with =, which replaces any earlier handler instead of stacking
        // another one.
        getCoins.touchDown = (w) =>
        {
            getCoins.transform.localScale = new Vector3(1.2f, 1.2f, 1);
            return true;
        };
        getCoins.touchUp = (w) =>
        {
            getCoins.transform.localScale = new Vector3(1f, 1f, 1);
            return true;
        };
        getCoins.touchClick = (w) =>
        {
            AarkiUtil.Show();
            DataAnalysis.OpenOfferWall("coin");
            return true;
        };

        getGlory.touchDown = (w) =>
        {
            getGlory.transform.localScale = new Vector3(1.2f, 1.2f, 1);
            return true;
        };
        getGlory.touchUp = (w) =>
        {
            getGlory.transform.localScale = new Vector3(1f, 1f, 1);
            return true;
        };
        getGlory.touchClick = (w) =>
        {
            ThirdPartUtil.ShowOfferWall();
            DataAnalysis.OpenOfferWall("glory");
            return true;
        };

        cancel.touchDown = (w) =>
        {
            cancel.transform.localScale = new Vector3(1.2f, 1.2f, 1);
            return true;
        };
        cancel.touchUp = (w) =>
        {
            cancel.transform.localScale = new Vector3(1f, 1f, 1);
            return true;
        };
        cancel.touchClick = (w) =>
        {
            Hide();
            return true;
        };
        // The panel's own RGBARectangle gets a touch-down handler that does nothing but return
        // true.
        GetComponent<RGBARectangle>().touchDown = (w) =>
        {
            return true;
        };
        // The panel starts hidden once its handlers are wired; Show must be called to display it.
        instance.Hide();
    }
    public void Show()
    {
        // Moves the panel to the origin at z -50 each time, before activating it.
        transform.position = new Vector3(0, 0, -50);
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
 }
