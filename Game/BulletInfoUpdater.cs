/*
 * Shows one equipped gun's ammo on the in-game HUD and sells a refill when it runs dry. Awake
 * picks one of three looks: the two ammo numbers, a no-gun symbol, or a banned-gun symbol for
 * missions that forbid guns. It also wires the buy button. Update polls the gun each frame,
 * rewrites only the numbers that changed, and slides the buy button in once both numbers reach
 * zero. A purchase charges gold, resets the gun, redraws the numbers and slides the button back
 * out. The two slide coroutines share the `pos` table and both move `_buyAmmo`.
 */
using UnityEngine;
using System.Collections;
using game;

public class BulletInfoUpdater : MonoBehaviour {
	
	/// <summary>
	/// Slot of the equipped gun to show. Both slide coroutines read pos[index * 2] and pos[index *
	/// 2 + 1], and pos has eight entries, so index must be 0 to 3.
	/// </summary>
	public int index;
	private TextSprite _rest;
	private TextSprite _count;
	private Sprite _symbol;
	private Sprite _buyAmmo;
	private FloatCost _floatCost;
	
	private int _currentRest;
	private int _currentCount;
	
	/// <summary>
	/// Pairs of local positions for the buy button, hidden first and then shown, one pair per slot.
	/// Slots 0 and 1 go from x -96 to 85 and slide right to show; slots 2 and 3 go from x 90 to -86
	/// and slide left.
	/// </summary>
	private static Vector2[] pos = {
		new Vector2(-96, 5), new Vector2(85, 5), new Vector2(-96, 1), new Vector2(85, 1),
		new Vector2(90, 5), new Vector2(-86, 5), new Vector2(90, 1), new Vector2(-86, 1)
		};
	
	private void Awake(){
		_rest = transform.Find("BulletRest").GetComponent<TextSprite>();
		_count = transform.Find("BulletCount").GetComponent<TextSprite>();
		_symbol = transform.Find("Symbol").GetComponent<Sprite>();
		_buyAmmo = transform.Find("BuyAmmo").GetComponent<Sprite>();
		_floatCost = transform.Find("TextAmmoCost").GetComponent<FloatCost>();
		
		GunAttribute attr = GunStore.GetEquipedGunAt(index);
		if(Global.gameMode == GameMode.ENDLESS){
			if(attr != null){
				InitRestAndCount(attr);
			}else{
				SetSymbolToNull();
			}
		}else{
			// In mission mode a gun-free mission shows the banned symbol even when a gun is
			// equipped.
			if(MissionData.CurrentMission.withoutGunDriveDis){
				SetSymbolToBanGun();
			}else if(attr != null){
				InitRestAndCount(attr);
			}else{
				SetSymbolToNull();
			}
		}
		
		_buyAmmo.isTouchAble = true;
		_buyAmmo.touchDown = delegate(TouchWrapper w) {
			return true;
		};
		_buyAmmo.touchClick = delegate (TouchWrapper w) {
			GunAttribute gun = GunStore.GetEquipedGunAt(index);
			
			GameSound.instance.Play("upgrade_click");
			
			if(gun == null){
				return true;
			}
			// Returning early keeps the gold when the player cannot pay. The button stays in place
			// so they can try again.
			int cost = gun.attributeStatic.AmmoCost;
			if(Profile.gold < cost){
				GamingUICtrl.instance.messagePop.Show(new Vector3(0, 50, -10), Vector3.zero, "no enough coins!");
				return true;
			}
			Profile.gold -= cost;
			if(gun != null){
				gun.Reset();
			}
			InitRestAndCount(gun);
			// InitRestAndCount has just deactivated the button. Turning it back on keeps it
			// visible while it slides out, and the hide coroutine deactivates it when done.
			_buyAmmo.gameObject.SetActive(true);
			// A show slide still running would undo the hide slide's every step.
			StopAllCoroutines();
			StartCoroutine(HideAmmoCoroutine());
			// Floats the spent amount, such as "-50", upward from just above the clip count.
			_floatCost.Show(_count.transform.position + new Vector3(0, 50, -2), Vector3.up * 50, "-" + cost);
			return true;
		};
	}
	
	private IEnumerator ShowAmmoCoroutine(){
		Vector2 hiddenPos = pos[index * 2];
		Vector2 shownPos = pos[index * 2 + 1];
		
		_buyAmmo.localPosition = hiddenPos;
		if(index == 0 || index == 1){
			// At 300 units per second the 181-unit slide for slots 0 and 1 takes about 0.6 s. The
			// last step may overshoot, so the line after the loop snaps to the exact shown
			// position.
			while(_buyAmmo.localPosition.x < shownPos.x){
				_buyAmmo.Move(300 * Time.deltaTime, 0);
				yield return 0;
			}
		}else {
			while(_buyAmmo.localPosition.x > shownPos.x){
				_buyAmmo.Move(-300 * Time.deltaTime, 0);
				yield return 0;
			}
		}
		_buyAmmo.localPosition = shownPos;
	}
	
	private IEnumerator HideAmmoCoroutine(){
		Vector2 hiddenPos = pos[index * 2];
		Vector2 shownPos = pos[index * 2 + 1];
		_buyAmmo.localPosition = shownPos;
		if(index == 0 || index == 1){
			while(_buyAmmo.localPosition.x > hiddenPos.x){
				_buyAmmo.Move(-300 * Time.deltaTime, 0);
				yield return 0;
			}
		}else {
			while(_buyAmmo.localPosition.x < hiddenPos.x){
				_buyAmmo.Move(300 * Time.deltaTime, 0);
				yield return 0;
			}
		}
		_buyAmmo.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// RestBullet includes the rounds in the clip, so the reserve is the difference. For example,
	/// RestBullet 40 with 10 in the clip shows 30 and 10.
	/// </summary>
	private void InitRestAndCount(GunAttribute attr){
		_currentRest = attr.RestBullet - attr.CurrentClipBulletNum;
		_currentCount = attr.CurrentClipBulletNum;
		
		_rest.gameObject.active = true;
		_count.gameObject.active = true;
		_rest.Text = string.Empty + _currentRest;
		_count.Text = string.Empty + _currentCount;
		// Red marks a gun that is fully out of ammo.
		if(_currentCount == 0 && _currentRest == 0){
			_count.Color = Color.red;
		}
		_symbol.gameObject.active = false;
		_buyAmmo.gameObject.SetActive(false);
		_floatCost.gameObject.SetActive(false);
	}
	
	private void SetSymbolToNull(){
		_count.gameObject.active = false;
		_rest.gameObject.active = false;
		_symbol.gameObject.active = true;
		_symbol.SetImage(R.bullet_num_n);
		_symbol.GetComponent<RectMesh>().ScaleFactor = new Vector2(1, 1);
		_buyAmmo.gameObject.SetActive(false);
	}
	
	private void SetSymbolToBanGun(){
		_count.gameObject.active = false;
		_rest.gameObject.active = false;
		_symbol.gameObject.active = true;
		_symbol.SetImage(R.mission_icon_noweapon);
		_symbol.GetComponent<RectMesh>().ScaleFactor = new Vector2(0.6f, 0.6f);
		_buyAmmo.gameObject.SetActive(false);
	}
	
	private void SetSymbolToBuyAmmo(){
		_count.gameObject.active = false;
		_rest.gameObject.active = false;
		_symbol.gameObject.active = false;
		_buyAmmo.gameObject.SetActive(true);
		StartCoroutine(ShowAmmoCoroutine());
	}
	
	private void Update(){
		GunAttribute attr = GunStore.GetEquipedGunAt(index);
		if(attr == null)
			return;
		// The reserve is updated before the clip check below, so that check sees this frame's
		// reserve.
		int rest = attr.RestBullet - attr.CurrentClipBulletNum;
		if(_currentRest != rest){
			_rest.Text = string.Empty + rest;
			_currentRest = rest;
		}
		if(_currentCount != attr.CurrentClipBulletNum){
			_count.Text = attr.CurrentClipBulletNum + string.Empty;
			_currentCount = attr.CurrentClipBulletNum;
			// The check sits inside the clip-change branch, so the buy button slides in once when
			// the clip empties, not again every frame.
			if(_currentCount == 0 && _currentRest == 0){
				SetSymbolToBuyAmmo();
			}
		}
	}
}
