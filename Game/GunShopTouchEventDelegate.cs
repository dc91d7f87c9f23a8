/*
 * Runs the gun shop menu for one equipment slot (`page`). Picking a list item swaps the display
 * images and sets `focusedGun`. `UpdateGunAttribute` then puts the shared buy button into one of
 * four modes (unlock, remove, buy, equip) and installs the matching click handler. Each purchase,
 * unlock, equip or upgrade refreshes the list, the attributes, the equip menu's gun name and the
 * factory's profile display. `Show` must set `page` and the recommended gun before the first
 * refresh, because every refresh reads them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GunShopTouchEventDelegate : MonoBehaviour {
	public enum State {
		buy = 1,
		equip = 2,
		remove = 3,
        unlock = 4,
	}
    public RGBARectangle gunShopMenu;
    public RGBARectangle mask;
	public GameObject equipMenu;
	public GameObject factoryMenu;
    public GunData.GunType focusedGun = GunData.GunType.GUN_INDEX_P99;
	public Sprite displayGunBack;
	public Sprite displayGunFront;
	public RGBARectangle displayGunMask;
	public GameObject gunList;
	public NextBtnState nextBtnState;
	public GunShopUpgrade upgradeBtn;
    public GameObject other;
	public Sprite gunName;
	public BuyButton buyBtn;
    public Sprite unlockText;
    public TextSprite unlockMission;
	public GunStar gunstar;
	public TextSprite clipNum;
	public Sprite equiped;
	
    private int[] _nameWidth = new int[] {
        36,116,26,41,36,224,52,53,52,63,40,90
    };

    string[] _gunPic = new string[] {
        "gunshop_display_p99",
        "gunshop_display_anaconda",
        "gunshop_display_de",
        "gunshop_display_mp5",
        "gunshop_display_p90",
        "gunshop_display_benelli_m4_super_90",
        "gunshop_display_m870",
        "gunshop_display_ak47",
        "gunshop_display_m4a1",
        "gunshop_display_tar21",
        "gunshop_display_m60",
        "gunshop_display_gatling",
    };

    string[] _gunTextPic = new string[] {
        "gunshop_p99_text",
        "gunshop_anaconda_text",
        "gunshop_de_text",
        "gunshop_mp5_text",
        "gunshop_p90_text",
        "gunshop_benelli_m4_super_90_text",
        "gunshop_m870_text",
        "gunshop_ak47_text",
        "gunshop_m4a1_text",
        "gunshop_tar21_text",
        "gunshop_m60_text",
        "gunshop_gatling_text",
    };

    private UIList _gunList;

    [HideInInspector]
    public int page;

    private int _price;

    /// <summary>
    /// Index of the gun offered at a discount, or -1 when none is. A completed purchase of that gun
    /// resets it to -1, so a later view shows the full price.
    /// </summary>
    private int _recommandGun;

    public State state = State.buy;
 
	/// <summary>
	/// Handlers are wired here, before `Start` deactivates the object. They are then in place by
	/// the time `Show` is first called.
	/// </summary>
	void Awake () {
        _gunList = GetComponentInChildren<UIList>();
        _gunList.delegateItemForced += OnGunItemForced;
        InitGunShopTouchEvent();
        initUnlockBtnEvent();
        #region upgrade
        // Glory is checked before gold, so with both short only the glory message shows. Both
        // amounts are deducted before `UpgradeGunLevel` refreshes the display.
        upgradeBtn.self.touchClick = delegate(TouchWrapper w)
        {
            int coinCost = GunData.GetUpgradeCostCoin(focusedGun);
            int gloryCost = GunData.GetUpgradeGloryCost(focusedGun);
            ConfirmDialogCtrl.instance.ShowUpgradeGun(coinCost,gloryCost,delegate()
            {
                if (Profile.meritorious < gloryCost)
                {
                    ConfirmDialogCtrl.instance.ShowNoEnoughGlory();
                    return;
                }
                if (Profile.gold < coinCost)
                {
                    ConfirmDialogCtrl.instance.ShowNoEnoughGold();
                    return;
                }
                Profile.gold -= coinCost;
                Profile.meritorious -= gloryCost;
                UpgradeGunLevel();
                factoryMenu.GetComponent<FactoryTouchEventDelegate>().UpdateProfile();
            });
            return true;
        };
        #endregion
	}

	void Start () {
        // The shop starts hidden. `Awake` has already run, so deactivating here does not skip the
        // handler setup.
        gameObject.SetActive(false);
	}

    void InitGunShopTouchEvent()
    {
        gunShopMenu.touchDown += delegate(TouchWrapper wrapper)
        {
            return true;
        };
    }

    void initUnlockBtnEvent()
    {
        #region buy
        // Assigned with `=`, so it replaces whatever handler the remove, buy or equip branch of
        // `UpdateGunAttribute` installed last. That is why that method calls this again for a
        // locked gun.
        buyBtn.self.touchClick = delegate(TouchWrapper w)
        {
            GunAttributeStatic attr = GunData.FindAttributeStatic(focusedGun);

            // Unlocking is paid only in glory; the gold argument is 0.
            ConfirmDialogCtrl.instance.ShowUnlockGun(0,attr.unlockCost,delegate()
            {
                if (Profile.meritorious < attr.unlockCost)
                {
                    ConfirmDialogCtrl.instance.ShowNoEnoughGlory();
                    return;
                }
                Profile.meritorious -= attr.unlockCost;
                // Unlocking is followed by `BuyGun`, so the gun is owned at once. The refresh
                // below then lands in the equip branch instead of the buy branch.
                GunStore.UnlockGun(focusedGun);
                GunStore.BuyGun(focusedGun);
                UpdateGunList();
                UpdateGunAttribute();
                equipMenu.GetComponent<EquipTouchEventDelegate>().UpdateGunName();
                factoryMenu.GetComponent<FactoryTouchEventDelegate>().UpdateProfile();
                DataAnalysis.UnlockGun(focusedGun, MissionData.CurrentMissionIndex);

                ConfirmDialogCtrl.instance.ShowEquipRightNow(delegate()
                {
                    GunStore.EquipGunAt(focusedGun, page);
                    UpdateGunList();
                    UpdateGunAttribute();
                    equipMenu.GetComponent<EquipTouchEventDelegate>().UpdateGunName();
                    UISound.instance.Play("gunshop_equip_gun");
                    UIController.HideGunShop();
                }, true);
            });
            return true;
        };
        #endregion
    }

    /// <summary>
    /// `index` is a list position, not a gun type. `IndexOfGun` maps the other way.
    /// </summary>
    void OnGunItemForced(int index)
    {
        GunData.GunType type = _gunList[index].GetComponent<GunItemState>().type;

        // 准备后图（原来的枪）
        displayGunBack.SetImage(_gunPic[(int)focusedGun]);
        displayGunBack.animation.Play("DisplayGunBackHide");

        // 准备前图（选中的枪）
        displayGunFront.SetImage(_gunPic[(int)type]);
        displayGunFront.animation.Play("DisplayGunFrontShow");

        // change name
        gunName.SetImage(_gunTextPic[(int)type]);
        // Keeps the name's left edge at x = -53 whatever its width. For example, a width of 100
        // puts the centre at -3.
        gunName.transform.localPosition = new Vector3(-53 + gunName.LocalSize.x / 2, gunName.transform.localPosition.y, -3);
        
        focusedGun = type;

        UpdateGunAttribute();

        UISound.instance.Play("gunshop_force_gun1");
    }
	
	static void SetAlpha(Sprite s,float alpha)
	{
		Color color = s.color;
		s.color = new Color(color.r,color.g,color.b,alpha);
	}
	
	/// <summary>
	/// Chooses the button mode in order: locked gun → unlock; this gun already equipped in `page` →
	/// remove; none of this gun available → buy; otherwise → equip. Each branch reinstalls
	/// `buyBtn`'s click handler. The handlers read `focusedGun` from the field when clicked, not
	/// when installed.
	/// </summary>
	public void UpdateGunAttribute ()
	{
		buyBtn.Show(false);
		GunAttributeStatic attr = GunData.FindAttributeStatic(focusedGun);
		if ( !GunStore.GetGunsUnlock(focusedGun) )
        {

            buyBtn.SetToUnlock(0, attr.unlockCost);
            upgradeBtn.Hide();
            unlockText.gameObject.SetActive(true);
            // `BroadcastMessage` invokes `ResetAlpha` with 1 on `unlockText` and its children.
            unlockText.BroadcastMessage("ResetAlpha", 1);

            displayGunMask.gameObject.SetActive(true);
            unlockMission.Text = attr.unlockMission.ToString();

            state = State.unlock;
            initUnlockBtnEvent();
		}
        else
		{
			upgradeBtn.Show(GunData.isUpgradeMax(focusedGun));

            unlockText.gameObject.SetActive(false);
            displayGunMask.gameObject.SetActiveRecursively(false);
			
			// 如果选中枪已经装备
			if ( GunStore.GetEquipedGunAt(page) != null && GunStore.GetEquipedGunAt(page).attributeStatic.type == focusedGun )
			{
				state = State.remove;
				
				buyBtn.SetToRemove();
				buyBtn.self.touchClick = delegate(TouchWrapper w)
				{
					GunStore.UnEquipGunAt(page);
					UpdateGunList();
					UpdateGunAttribute();
					equipMenu.GetComponent<EquipTouchEventDelegate>().UpdateGunName();
					return true;
				};
				
			}
			else if ( GunStore.GunCountAvailable(focusedGun) == 0 )
			{
                // The discount factor applies only when the focused gun is the recommended one;
                // otherwise it is 1.
                float disCount = (_recommandGun == (int)focusedGun) ? GunNumbericPlaning.disCount[(int)focusedGun] : 1;

				buyBtn.SetToBuy( attr.buyGoldCost, attr.buyGloryCost, disCount );
				state = State.buy;
				
                // These are computed once, when the handler is built, and captured by the closure.
                // Casting to int truncates: a gold cost of 999 at 0.8 becomes 799.2, charged as
                // 799.
                float buyGoldCost = attr.buyGoldCost * disCount;
                float buyGloryCost = attr.buyGloryCost * disCount;

				buyBtn.self.touchClick = delegate(TouchWrapper w)
				{
                    ConfirmDialogCtrl.instance.ShowBuyGun((int)buyGoldCost, (int)buyGloryCost, delegate() {
                        if (Profile.meritorious < (int)buyGloryCost)
                        {
                            ConfirmDialogCtrl.instance.Hide();
                            ConfirmDialogCtrl.instance.ShowNoEnoughGlory();
                            return;
                        }
                        if (Profile.gold < (int)buyGoldCost)
                        {
                            ConfirmDialogCtrl.instance.Hide();
                            ConfirmDialogCtrl.instance.ShowNoEnoughGold();
                            return;
                        }
                        if (_recommandGun == (int)focusedGun) {
                            _recommandGun = -1;
                        }
                        GunStore.BuyGun(focusedGun);
                        Profile.gold -= (int)buyGoldCost;
                        Profile.meritorious -= (int)buyGloryCost;
                        UpdateGunList();
                        UpdateGunAttribute();
                        factoryMenu.GetComponent<FactoryTouchEventDelegate>().UpdateProfile();

                        ConfirmDialogCtrl.instance.ShowEquipRightNow(delegate()
                        {
                            GunStore.EquipGunAt(focusedGun, page);
                            UpdateGunList();
                            UpdateGunAttribute();
                            equipMenu.GetComponent<EquipTouchEventDelegate>().UpdateGunName();
                            UISound.instance.Play("gunshop_equip_gun");
                            UIController.HideGunShop();
                        }, true);
                        // The last argument is true only when a discount below 1 was applied.
                        DataAnalysis.BuyGun(focusedGun, MissionData.CurrentMissionIndex, disCount < 1);
                    });
                    return true;
				};
			}
			else
			{
				state = State.equip;
				buyBtn.SetToEquip( _recommandGun == (int)focusedGun );
				
				buyBtn.self.touchClick = delegate(TouchWrapper w)
				{
					GunStore.EquipGunAt(focusedGun, page);
					
					UpdateGunList();
					UpdateGunAttribute();
					equipMenu.GetComponent<EquipTouchEventDelegate>().UpdateGunName();
					UISound.instance.Play("gunshop_equip_gun");
                    UIController.HideGunShop();
					return true;
				};
			}
		}

		// Shows clip size and total capacity joined by "c". For example, 30 and 90 give "30c90".
		clipNum.Text = attr.bulletCapacityPerClip + "c" + attr.BulletCapacity;
		GunAttribute equippedGun = GunStore.GetEquipedGunAt(page);
		// Stars are divided by 20 before being passed as bar fractions. With no gun equipped in
		// this page, the comparison starts from 0.
		gunstar.Set( equippedGun == null ? 0 : equippedGun.attributeStatic.star / 20.0f, attr.star / 20.0f);
		
		upgradeBtn.Refresh(GunData.isUpgradeMax(focusedGun));
		
	}
	
	/// <summary>
	/// Moves the single `equiped` badge onto the list item of the gun equipped in `page`. If no gun
	/// type matches, the badge is hidden.
	/// </summary>
	public void UpdateGunList ()
	{
		bool equipedFlag = false;
		GunAttribute equippedGun = GunStore.GetEquipedGunAt(page);
		// GUNS_COUNT matches the length of the picture and name arrays, one per gun type.
		for (int i = 0; i < GunData.GUNS_COUNT; i++)
		{
			GunData.GunType type = (GunData.GunType)i;
			int index = IndexOfGun(type);
			// Also refreshes each item with its "new" flag, which `Hide` clears through
			// `GunData.ClearNew`.
			_gunList[index].GetComponent<GunItemState>().Refresh(GunData.IsNew(type));
			if (equippedGun != null && equippedGun.attributeStatic.type == type)
			{
				// Move equiped to this position
				equiped.transform.parent = _gunList[index].transform;
				equiped.transform.localScale = Vector3.one;
				equiped.localPosition = new Vector2(80,-50);
				equiped.gameObject.SetActive(true);
				equipedFlag = true;
			}
		}	
	
		if ( !equipedFlag )
		{
			equiped.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// `GunData.UpgradeLevel` is called first. The level it returns is what gets logged, after the
    /// display is refreshed.
    /// </summary>
    public void UpgradeGunLevel()
    {
		int upgradeLevel = GunData.UpgradeLevel(focusedGun);
		UpdateGunAttribute();
        DataAnalysis.UpgradeGunCapacity(focusedGun, upgradeLevel);
    }

    /// <summary>
    /// Alpha rises 1.8 per second, reaching 0.8 after about 0.44 seconds. The last frame can
    /// overshoot 0.8 slightly.
    /// </summary>
    IEnumerator FadeIn()
    {
        float alpha = 0;
        while (alpha < 0.8f)
        {
            alpha += Time.deltaTime * 1.8f;
            gunShopMenu.color = new Color(0, 0, 0, alpha);
            yield return 1;
        }
    }

    /// <summary>
    /// Mirrors `FadeIn`. The final frame can leave alpha slightly below 0.
    /// </summary>
    IEnumerator FadeOut()
    {
        float alpha = 0.8f;
        while (alpha > 0)
        {
            alpha -= Time.deltaTime * 1.8f;
            gunShopMenu.color = new Color(0, 0, 0, alpha);
            yield return 1;
        }
    }

	/// <summary>
	/// `page` and `_recommandGun` are stored before any refresh, because `OnGunItemForced`,
	/// `UpdateGunList` and `UpdateGunAttribute` all read them.
	/// </summary>
	public void Show(int page, GunData.GunType type, int recommand = -1)
    {
        // The mask is made touchable for the duration of the show. `OnShowEnd` turns this off
        // again.
        mask.isTouchAble = true;
		
        this.page = page;
		this._recommandGun = recommand;
		
        gunShopMenu.gameObject.SetActiveRecursively(true);
		#region gunlist
		int index = IndexOfGun(type);
        // Positions the list one item before the focused one.
        _gunList.LayoutTo(index - 1);
		OnGunItemForced(index);
        UpdateGunList();
		#endregion
		
		UpdateGunAttribute();

        gunList.animation.Play("GunListShow");
        gunShopMenu.animation.Play("GunShopMenuShow");
        displayGunFront.animation.Play("DisplayGunFrontShow");
        StartCoroutine(FadeIn());
		other.BroadcastMessage("Show",false);
		UISound.instance.Play("down_show");
        // Runs again after the broadcast above, which showed the upgrade button for every gun; a
        // locked gun can't be upgraded, so its button is hidden again.
        if (GunStore.GetGunsUnlock(focusedGun))
            upgradeBtn.Show(GunData.isUpgradeMax(focusedGun));
        else
            upgradeBtn.Hide();
    }
	
	public bool HasRecommandGun ()
	{
		return _recommandGun >= 0;
	}

    public bool Hide()
    { 
        mask.isTouchAble = true;
        displayGunBack.gameObject.SetActiveRecursively(false);
        nextBtnState.SetToStart();
        gunList.animation.Play("GunListHide");
        gunShopMenu.animation.Play("GunShopMenuHide");
        displayGunFront.animation.Play("DisplayGunFrontHide");
        StartCoroutine(FadeOut());
		other.BroadcastMessage("Hide");
		other.SetActive(false);
		GunData.ClearNew();
		return true;
    }
	
	/// <summary>
	/// Returns 0 when no item has the type, so an unknown gun falls back to the first list item.
	/// </summary>
	int IndexOfGun(GunData.GunType type)
	{
		for (int i = 0; i < _gunList.Count; i++)
		{
			if (_gunList[i].GetComponent<GunItemState>().type == type)
			{
				return i;
			}
		}
		return 0;
	}
	
    /// <summary>
    /// Together with `OnHideEnd`, this ends the period during which `Show` and `Hide` leave the
    /// mask touchable.
    /// </summary>
    void OnShowEnd()
    {
		mask.isTouchAble = false;
    }

    void OnHideEnd()
    {
        gunShopMenu.gameObject.SetActiveRecursively(false);
        mask.isTouchAble = false;
    }
}
