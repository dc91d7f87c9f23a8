/*
 * Displays one drawn prize: each setter loads the icon, sets its scale and writes the amount as
 * "x" followed by the number; none of them changes the profile.
 */
using UnityEngine;

public class SlotResult : MonoBehaviour 
{
	public Sprite icon;
	public TextSprite value;
	
	public void SetToCoin(int value)
	{
		icon.SetImage(menu.R.offerwall_coin);
		icon.transform.localScale = Vector3.one;
		this.value.Text = "x"+value;
	}
	
	public void SetToNitro(int value)
	{
		icon.SetImage(menu.R.factory_nitro_icon);
		icon.transform.localScale = Vector3.one;
		this.value.Text = "x"+value;
	}
	
	public void SetToShock(int value)
	{
		icon.SetImage(menu.R.factory_shock_icon);
		icon.transform.localScale = Vector3.one;
		this.value.Text = "x"+value;
	}
	
	public void SetToGlory(int value)
	{
		icon.SetImage(menu.R.offerwall_glory);
		icon.transform.localScale = Vector3.one;
		this.value.Text = "x"+value;
	}
	
	public void SetToCar()
	{
		icon.SetImage(menu.R.factory_pao1);
		icon.transform.localScale = Vector3.one;
		value.Text = "x"+1;
	}
	
	public void SetToGun()
	{
		icon.SetImage(menu.R.gunshop_m60);
		// Only the gun image is shrunk to 0.7. The other setters reset the scale to 1, so a reused
		// icon never keeps the smaller size.
		icon.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		value.Text = "x"+1;
	}
}
