/*
 * Drives the gun shop's upgrade button. It caches its own `Sprite`, lights a highlight while
 * pressed, and repeats a flash animation every four seconds. `Refresh` switches between an
 * upgradeable state and a maxed state that ignores touches.
 */
using UnityEngine;
using System.Collections;

public class GunShopUpgrade : MonoBehaviour {
	private Sprite _self;
	public Sprite upgradeLight;
	public Sprite flash;
    public GameObject max;

	public Sprite self
	{
		get
		{
			// The sprite is looked up on first access and cached, so `Awake` can use it before any
			// assignment.
			if ( _self == null )
			{
				_self = GetComponent<Sprite>();
			}
			return _self;
		}
	}

	void Awake () 
	{
		InitUpgradeTouchEvent();
	}

	void InitUpgradeTouchEvent ()
	{
		self.touchDown += delegate(TouchWrapper wrapper) {
			upgradeLight.gameObject.SetActive(true);
			return true;
		};
		
		self.touchUp += delegate(TouchWrapper wrapper) {
			upgradeLight.gameObject.SetActive(false);
			return true;
		};
	}
	
	public void Show (bool isMax)
	{
		gameObject.SetActive(true);
		upgradeLight.gameObject.SetActive(false);
        // Stops the previous flash loop first. Otherwise each `Show` would add another loop
        // running in parallel.
        StopAllCoroutines();
        StartCoroutine(FlashCoroutine());
        Refresh(isMax);
	}

    public void Refresh(bool isMax)
    {
        if (isMax)
        {
            max.SetActive(true);
            // At max level the flash's parent is hidden and touches are disabled, so the button
            // can't start an upgrade.
            flash.transform.parent.gameObject.SetActive(false);
            self.isTouchAble = false;
        }
        else
        {
            max.SetActive(false);
            flash.transform.parent.gameObject.SetActive(true);
            self.isTouchAble = true;
        }
    }
	
	IEnumerator FlashCoroutine ()
	{
		flash.PlayAnimation(0);
		// Hides the flash when its animation ends. The loop below shows it again every four
		// seconds.
		flash.whenUVAnimationEnd = delegate(Sprite s,int index) 
		{
			flash.gameObject.SetActive(false);
		};
		while ( true )
		{
			flash.gameObject.SetActive(true);
			flash.PlayAnimation(0);
			yield return new WaitForSeconds(4.0f);
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
