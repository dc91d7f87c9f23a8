/*
 * Controls the equip screen. Awake wires the achievement, slot and upgrade buttons and then
 * deactivates this object. Show plays the show animations, fades the mask and refreshes the four
 * equip buttons. Hide plays the reverse animations and a delayed fade, and stores a callback. The
 * mask is made touchable while these transitions run; OnShowEnd or OnHideEnd turns that off, and
 * OnHideEnd also deactivates the menu and runs the stored callback. FirstShow calls Show and adds
 * profile, discount and mission-based prompts.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using menu;
using UnityEngine;

public class EquipTouchEventDelegate : MonoBehaviour {
	public GameObject equipMenu;
	public FactoryTouchEventDelegate factoryMenu;
	public RGBARectangle mask;
	public Sprite slot;
	public NextBtnState nextBtnState;
	public Sprite bottom;
	public Sprite laser;
	public Sprite upgradeBtn;
	public EquipItemBtn[] equipBtns;
	public Sprite achiGetBtn;
	private Action hideAction;
	
	void Awake()
	{
		InitUpgradeTouchEvent();
		
		achiGetBtn.touchDown = ((TouchWrapper w)=>{return true;});
		achiGetBtn.touchClick = delegate(TouchWrapper w) {
			UIController.LoadToAchievement("equip");
			return true;
		};
		
		slot.touchDown = ((TouchWrapper w) => {
			slot.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
			return true;
		});
		slot.touchUp = ((TouchWrapper w) => {
			slot.transform.localScale = new Vector3(1f, 1f, 1f);
			return true;
		});
		slot.touchClick = ((TouchWrapper w) => {
			SlotCtrl.instance.Show ();
			UISound.instance.Play ("common_button");
			return true;
		});
		// This object stays inactive once its handlers are wired.
		this.gameObject.SetActive(false);
	}

	private void InitUpgradeTouchEvent()
	{
		// Uses += so this handler is added to any click handler already set on the button.
		upgradeBtn.touchClick += ((wrapper)=> {
			UISound.instance.Play ("common_button");
			UIController.LoadToUpgrade();
			return true;
		});
	}
	
	public void UpdateGunName() {
		// Only the first four entries are updated, so equipBtns needs at least four.
		for(int i=0;i<4;++i)
		{
			equipBtns[i].UpdateState();
		}
	}
	
	public void FocusAt(int page)
	{
		for(int i=0;i<4;++i)
		{
			// Only the button whose index equals page gets the modified image; a page outside 0 to
			// 3 leaves all four plain.
			equipBtns[i].GetComponent<Sprite>().SetImage(page==i?R.equip_button_modifyed:R.equip_button);
		}
	}
	
	IEnumerator FadeIn () {
		// Alpha drops by 3 per second, so the mask clears from opaque black in about a third of a
		// second.
		float alpha = 1;
		while (alpha > 0) {
			alpha -= Time.deltaTime * 3;
			mask.color = new Color(0,0,0,alpha);
			yield return 1;
		}
	}
	
	IEnumerator FadeOut () {
	    float startTime = Time.time;
		// Waits two thirds of a second, then darkens the mask over about a third of a second,
		// about one second in total.
		while (Time.time - startTime < 2f / 3f) {
			yield return 1;
		}
		float alpha = 0;
		while (alpha < 1) {
			alpha += Time.deltaTime * 3;
			mask.color = new Color(0,0,0,alpha);
			yield return 1;
		}
	}
	public void Show () {
		mask.isTouchAble = true;
		equipMenu.SetActiveRecursively(true);
		UpdateGunName();
		laser.color = new Color(1,1,1,0);
		bottom.animation.Play ("BottomShow");
	    laser.animation.Play("LaserShow");
		equipMenu.animation.Play("EquipMenuShow");
	    factoryMenu.connector2.animation["Connector2Show"].speed = 1;
        factoryMenu.connector2.animation.Play("Connector2Show");
		factoryMenu.freeCoins.SetActive(true);
		nextBtnState.SetToStart();
		StartCoroutine (FadeIn ());
		ConfirmDialogCtrl.instance.ShowEquipNewGun();
		// Rewinding to time 0 at speed 1 plays the clip forward; Hide sets time 1 and speed -1 to
		// play the same clip backwards.
		upgradeBtn.animation["UpgradeBtnShow"].normalizedTime = 0;
		upgradeBtn.animation["UpgradeBtnShow"].speed = 1;
		upgradeBtn.animation.Play("UpgradeBtnShow");
		achiGetBtn.gameObject.SetActive(AchievementData.hasAchievementDone);
	}
	
	void OnShowEnd() {
		mask.isTouchAble = false;
	}
	
	public void Hide (Action action = null) {
		// Kept until OnHideEnd runs it after the menu is torn down; null means no follow-up.
		hideAction = action;
		mask.isTouchAble = true;
		laser.GetComponent<Laser>().Hide ();
		bottom.animation.Play ("BottomHide");
		equipMenu.animation.Play ("EquipMenuHide");
		
		upgradeBtn.animation["UpgradeBtnShow"].normalizedTime = 1;
		upgradeBtn.animation["UpgradeBtnShow"].speed = -1;
		upgradeBtn.animation.Play("UpgradeBtnShow");
		
		StartCoroutine (FadeOut ());			
	}

	void OnHideEnd() {
		mask.color = new Color(1, 1, 1, 0);
		equipMenu.SetActiveRecursively(false);
		mask.isTouchAble = false;
		if(hideAction != null)
		{
			hideAction();
		}
	}
	
	public void FirstShow()
	{
		mask.isTouchAble = true;
		factoryMenu.FirstShowEquipMenu();
		Show();
		factoryMenu.UpdateProfile();
		factoryMenu.freeGloryText.GetComponent<FreeGloryText>().Show ();
		CarsData.CheckDiscount(delegate(CarsData.CarType type,float disCount) {
			ConductCtrl.SetToDiscountCar(type, disCount);
			ConductCtrl.instance.Show();
		});
		// At mission 8 with no skill upgraded, the laser tutorial runs; above 8 the rate prompt
		// appears instead; at 8 with an upgrade, neither appears.
		if(MissionData.CurrentMissionIndex == 8 && !TopGunData.isAnySkillUpgraded)
			TutorialCache.CheckUpgradeLaser();
		if(MissionData.CurrentMissionIndex > 8)
			ConfirmDialogCtrl.instance.ShowRate();
	}
}
