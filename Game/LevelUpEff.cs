/*
 * Pops up a skill's level-up notice: Show activates it, loads that skill's image, scales and
 * places the icon and plays the animation; a click on the rectangle hides it again.
 */
using UnityEngine;

public class LevelUpEff : SingletonMonoBehaviour<LevelUpEff> 
{
	public Sprite icon;
	
	void Awake()
	{
		transform.localPosition = new Vector3(0, 0, -30);
		SingletonMonoBehaviour<LevelUpEff>.instance.gameObject.SetActiveRecursively(false);
		
		GetComponent<RGBARectangle>().touchDown = (TouchWrapper w) => {
            return true;
        };
		
		GetComponent<RGBARectangle>().touchClick = (TouchWrapper w) => {
            gameObject.SetActiveRecursively(false);
            return true;
        };
	}
	
	public void Show(TopGunData.SkillType type)
	{
		gameObject.SetActiveRecursively(true);
		string image = TopGunData.imageName[(int)type];
		if((int)type == 0)
			icon.transform.localScale = Vector3.one;
		else
			icon.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
		icon.SetImage(image);
		// An icon 40 units tall lands at y 10, which is half its height above -10.
		icon.position = new Vector2(-300, -10f+icon.LocalSize.y/2);
		 
		animation.Play();
	}
}
