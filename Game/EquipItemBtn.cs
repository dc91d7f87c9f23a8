/*
 * Drives one equip-slot button identified by `index`. Awake finds the Image, Name and PowerBar
 * child sprites and wires the press visuals. A click opens the gun shop for this slot with
 * MissionData's discount gun if set, otherwise with the strongest available gun and -1.
 * UpdateState hides all three children for an empty slot. Otherwise it draws the equipped gun's
 * images and fills the power bar to star/16.
 */
using UnityEngine;

public class EquipItemBtn : MonoBehaviour {
	
	public int index;
	private Sprite _image;
	private Sprite _name;
	private Sprite _powerBar;
	private Sprite _self;
	
	private void Awake(){
		_image = transform.Find("Image").GetComponent<Sprite>();
		_name = transform.Find("Name").GetComponent<Sprite>();
		_powerBar = transform.Find("PowerBar").GetComponent<Sprite>();
		_self = GetComponent<Sprite>();
		
		_self.touchDown = delegate(TouchWrapper w) {
			_self.SetImage(menu.R.equip_button_press);
			return true;
		};
		
		_self.touchUp = delegate(TouchWrapper w) {
			// Release does not restore the normal image while the button shows the modified image.
			if(_self.ImageRegionKey == menu.R.equip_button_modifyed){
				return true;
			}
			
			_self.SetImage(menu.R.equip_button);
			return true;
		};
		
		_self.touchClick = delegate(TouchWrapper w) {
			if(MissionData.discountGun != null){
				UIController.ShowGunShop(index, MissionData.discountGun.Value, (int)MissionData.discountGun.Value);
			}else{				
				UIController.ShowGunShop(index, GunStore.GetAvaliablePowerestGun(), -1);
			}
			return true;
		};
	}
	
	public void UpdateState(){
		GunAttribute gunAttribute = GunStore.GetEquipedGunAt(index);
		if(gunAttribute == null){
			_image.renderable = false;
			_name.renderable = false;
			_powerBar.renderable = false;
		}else{
			_image.renderable = true;
			_name.renderable = true;
			_powerBar.renderable = true;
			
			SetTo(gunAttribute.attributeStatic.type);
			// The bar's width fraction is star/16, e.g. 8 stars fill half the bar and 16 fill all
			// of it.
			_powerBar.Part = new Rect(0, 0, gunAttribute.attributeStatic.star / 16.0f, 1);			
		}
	}
	
	public void SetTo(GunData.GunType type){
		_name.SetImage(GunData.FindGunBlueNameImage(type));
		_image.SetImage(GunData.FindGunSmallImage(type));
		
		// Slots 0 and 1 place the name with SetLocalRM; slot 2 and any other index use SetLocalLM,
		// each with its own offsets.
		if(index == 0){
			_name.SetLocalRM(72, -23);
		}else if(index == 1){
			_name.SetLocalRM(78, 23);
		}else if (index == 2){
			_name.SetLocalLM(-72, -23);
		}else {
			_name.SetLocalLM(-78, 23);
		}
	}
}
