/*
 * Sets up a tutorial overlay with a cut-out circle. The backdrop's touchDown returns true
 * everywhere except inside circle, where it and the circle's own touchDown return false; callers
 * attach the circle's click handler, as ShowUpgradeLaser does.
 */
using System;
using UnityEngine;

public class TutorialCtrl : SingletonMonoBehaviour<TutorialCtrl>
{
	public Sprite circle;
	public TextSprite text;
	
	private RGBARectangle _self;
	private void Awake()
	{
		_self = GetComponent<RGBARectangle>();
		_self.touchDown = delegate(TouchWrapper w) {
			if (circle.Contains(TouchWrapper.position)) {
				return false;
			}
			return true;
		};
		_self.touchClick = delegate(TouchWrapper w) {
			return true;
		};
		circle.touchDown = delegate(TouchWrapper w) {
			return false;
		};
	}
}
