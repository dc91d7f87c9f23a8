/*
 * Shows a skill's level label. Prepare sets the label image and level number from TopGunData. Show
 * starts a timed animation that fades the number out while stepping the label through its frames,
 * then shows either the max image or the number raised by one.
 */
using UnityEngine;
using System.Collections;

public class Level : MonoBehaviour 
{
	private GameObject 	_level;
	public	Sprite		lv;
	public	TextSprite	value;
	private	static Color textColor = new Color(0.007843138F,0.8745098F,0.93333334F,1f);

	void Awake ()
	{
		_level = gameObject;
	}
	
	public	void	Prepare(TopGunData.SkillType type)
	{
		if(TopGunData.isSkillLevelMax(type) == true){
			lv.SetImage(upgrade.R.upgrade_text_max);
			value.gameObject.active = false;
		} else {
			lv.SetImage("upgrade_lv_text");
			value.gameObject.active = true;
			value.Text = TopGunData.GetLevel(type).ToString();
		}
	}
	
	/// <summary>
	/// Every step is timed from startTime using Time.time, so the frame changes follow elapsed
	/// seconds rather than frame count. Each loop waits one frame per pass.
	/// </summary>
	private	IEnumerator		Appear(bool isMax)
	{
		var startTime = Time.time;
		lv.SetImage("upgrade_lv_text");

		while (Time.time - startTime < 0.8f) {
			yield return 1;
		}
		lv.SetImage("upgrade_lv_text_animation0");
		while (Time.time - startTime < 0.9f) {
			// Alpha falls by 2.5 per second starting at 0.8s. It is 0.75 at 0.9s and 0.5 at 1.0s,
			// and it reaches 0 at 1.2s, where the last fading loop ends.
			value.Color = new Color (textColor.r, textColor.g, textColor.b, 1f - ((Time.time - startTime - 0.8f) * 2.5f));
			yield return 1;
		} 
		lv.SetImage("upgrade_lv_text_animation1");
		while (Time.time - startTime < 1f) {
			value.Color = new Color (textColor.r, textColor.g, textColor.b, 1f - ((Time.time - startTime - 0.8f) * 2.5f));
			yield return 1;
		} 
		lv.SetImage("upgrade_lv_text_animation2");
		while (Time.time - startTime < 1.1f) {
			value.Color = new Color (textColor.r, textColor.g, textColor.b, 1f - ((Time.time - startTime - 0.8f) * 2.5f));
			yield return 1;
		} 
		lv.SetImage("upgrade_lv_text_animation3");
		while (Time.time - startTime < 1.2f) {
			value.Color = new Color (textColor.r, textColor.g, textColor.b, 1f - ((Time.time - startTime - 0.8f) * 2.5f));
			yield return 1;
		} 
		// The last frame is held until 1.7s before the final state is applied.
		lv.SetImage("upgrade_lv_text_animation4");
		while (Time.time - startTime < 1.7f) {
			yield return 1;
		}
		if(isMax == true){
			lv.SetImage(upgrade.R.upgrade_text_max);
			value.gameObject.active = false;
		} else {
			lv.SetImage("upgrade_lv_text");
			value.gameObject.active = true;
			// The number is parsed from the shown text, so Prepare must already have set it to an
			// integer. For example, "3" becomes "4". The color is reset to full alpha after the
			// fade.
			value.Text = (int.Parse(value.Text) + 1).ToString();
			value.Color = textColor;
		}
	}
	
	public	void	Show(bool isMax)
	{
		StartCoroutine(Appear(isMax));
	}
}
