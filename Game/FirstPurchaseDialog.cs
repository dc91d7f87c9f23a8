/*
 * A one-time popup over the shop. Awake hides it and wires the ok sprite to enlarge while pressed,
 * shrink on release, and on click hide the dialog and set the static hasShowed flag. The shop
 * reads that flag to stop showing the popup. Show restarts the animation from zero scale.
 */
using UnityEngine;

public class FirstPurchaseDialog : SingletonMonoBehaviour<FirstPurchaseDialog>
{
    public static bool hasShowed = false;
    public Sprite ok;
	// Use this for initialization
	void Awake ()
	{
	    SingletonMonoBehaviour<FirstPurchaseDialog>.instance.gameObject.SetActive(false);
	    // Returning true on touch-down for the dialog's own sprite takes the touch, so taps do not
	    // reach what lies behind it.
	    GetComponent<Sprite>().touchDown = (wrapper) => true;
        ok.touchDown = (wrapper) => 
        {
            ok.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            return true;
        };
        ok.touchUp = (wrapper) =>
        {
            ok.transform.localScale = new Vector3(1f, 1f, 1f);
            return true;
        };
        ok.touchClick = (wrapper) =>
        {
            gameObject.SetActive(false);
            hasShowed = true;
            return true;
        };
	}

    public void Show()
    {
        animation.Play();
        gameObject.transform.localScale = new Vector3(0, 0, 1);
        gameObject.SetActive(true);
    }
}
