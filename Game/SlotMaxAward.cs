/*
 * Shows the top slot prize as the PAO1 car or the M60 gun and records the choice in _type, which
 * isCar and isGun read back.
 */
using UnityEngine;

public class SlotMaxAward : MonoBehaviour 
{
	int _type = 0;	//0 for car  1 for gun
	public void SetToCar()
	{
		Sprite icon = GetComponent<Sprite>();
		icon.SetImage(menu.R.factory_pao1);
		// Undoes the 0.7 scale that SetToGun sets.
		icon.transform.localScale = Vector3.one;
		_type = 0;
	}
	
	public void SetToGun()
	{
		Sprite icon = GetComponent<Sprite>();
		icon.SetImage(menu.R.gunshop_m60);
		icon.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		_type = 1;
	}
	
	public bool isCar
	{ get{ return _type == 0;} }

	public bool isGun
	{ get{ return _type == 1;} }
}
