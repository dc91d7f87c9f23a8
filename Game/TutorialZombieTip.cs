/*
 * Exposes the tip's own Sprite as self so callers can wire its touches, and Show activates the tip
 * together with all its children.
 */
using UnityEngine;

public class TutorialZombieTip : MonoBehaviour 
{
	private Sprite _self;
	public Sprite arrow;
	public TextSprite text;
	
	private void Awake()
	{
		_self = GetComponent<Sprite>();
	}
	
	public Sprite self 
	{ 
		get 
		{
			return _self;
		}
	}
	
	public void Show(bool isLeft = true)
	{
		gameObject.SetActiveRecursively(true);
	}
}
