/*
 * Plays the sprite's animation 0 at a point and deactivates the object when it ends. Awake stops
 * the animation so nothing plays before ShowAt.
 */
using UnityEngine;

public class GetCoinsAnim : MonoBehaviour 
{	
	private Sprite _sprite;
	
	void Awake()
	{
		sprite.StopAnimation();
	}
	
	public Sprite sprite
	{
		get 
		{
			if(_sprite == null)
			{
				_sprite = GetComponent<Sprite>();
			}
			return _sprite;
		}
	}
	
	public void ShowAt(float x, float y)
	{
		gameObject.SetActive(true);
		sprite.position = new Vector2(x, y);
		sprite.PlayAnimation(0);
		sprite.whenUVAnimationEnd = (Sprite s, int index)=>
		{
			gameObject.SetActive(false);
		};
	}
}
