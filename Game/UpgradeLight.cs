/*
 * Animates six electricity sprites around an upgrade button. It crops each sprite's Part rectangle
 * and alternates between two image frames. Init hides all six. Show starts the one-off Appear
 * sweep and makes the button touchable. While the button is held, the touch handlers open five of
 * the sprites fully and Update flickers their frames. Releasing the button crops those five back
 * to nothing.
 */
using UnityEngine;
using System.Collections;
using menu;

public class UpgradeLight : MonoBehaviour {
	
	public Sprite electricity1;
	public Sprite electricity2;
	public Sprite electricity3;
	public Sprite electricity4;
	public Sprite electricity5;
	public Sprite electricity6;

	/// <summary>
	/// Set by touchDown, cleared by touchUp, and read each frame by Update to decide whether to
	/// flicker.
	/// </summary>
	bool _isUpgradePress;
	
	Sprite _self;
	
	void Awake()
	{
		_self = GetComponent<Sprite>();

		_self.touchDown += (wrapper) => 
		{
			_isUpgradePress = true;
			// A Part of (0, 0, 1, 1) shows the whole image, and (0, 0, 0, 0) shows none of it.
			electricity1.Part = new Rect(0, 0, 1, 1);
			electricity2.Part = new Rect(0, 0, 1, 1);
			electricity3.Part = new Rect(0, 0, 1, 1);
			electricity5.Part = new Rect(0, 0, 1, 1);
			electricity6.Part = new Rect(0, 0, 1, 1);
			return true;
		};
		
		_self.touchUp += (wrapper) => 
		{
			_isUpgradePress = false;
			electricity1.Part = new Rect(0, 0, 0, 0);
			electricity2.Part = new Rect(0, 0, 0, 0);
			electricity3.Part = new Rect(0, 0, 0, 0);
			electricity5.Part = new Rect(0, 0, 0, 0);
			electricity6.Part = new Rect(0, 0, 0, 0);
			return true;
		};	
	}
	
	IEnumerator Appear()
	{
		float startTime = Time.time;
		// The loop yields once per frame for about 1.1 seconds of game time.
		while(Time.time - startTime < 1.1)
		{
			// Time.time % 0.2 above 0.1 picks the first frame set, so the images alternate every
			// 0.1 s. For example, t = 0.15 gives the first set and t = 0.25 gives the second.
			if(Time.time % 0.2f > 0.1f)
			{
				electricity1.SetImage ("factory_upgrade_electricity11");
				electricity2.SetImage ("factory_upgrade_electricity21");
				electricity3.SetImage ("factory_upgrade_electricity31");
				electricity4.SetImage ("factory_upgrade_electricity31");
				electricity5.SetImage ("factory_upgrade_electricity41");
				electricity6.SetImage ("factory_upgrade_electricity51");
			}
			else
			{
				electricity1.SetImage ("factory_upgrade_electricity12");
				electricity2.SetImage ("factory_upgrade_electricity22");
				electricity3.SetImage ("factory_upgrade_electricity32");
				electricity4.SetImage ("factory_upgrade_electricity32");
				electricity5.SetImage ("factory_upgrade_electricity42");
				electricity6.SetImage ("factory_upgrade_electricity52");
			}

			// Each phase lasts 1/6 s, and multiplying the elapsed time within a phase by 6 maps it
			// to 0..1. In phase one, sprites 1 and 6 grow in height; an elapsed time of 0.1 gives
			// a height of 0.6.
			if(Time.time - startTime < 0.16666667f)
			{
				electricity1.Part = new Rect(0, 0, 1, (Time.time - startTime) * 6);
				electricity6.Part = new Rect(0, 0, 1, (Time.time - startTime) * 6);
			}
			else if(Time.time - startTime < 0.33333334f)
			{
				// In phase two the y origin rises as the height falls, keeping y + height at 1. At
				// 0.25 s elapsed, both are 0.5.
				electricity1.Part = new Rect(0, (Time.time - startTime - 0.16666667f) * 6, 1, 1 - (Time.time - startTime - 0.16666667f) * 6);
				electricity6.Part = new Rect(0, (Time.time - startTime - 0.16666667f) * 6, 1, 1 - (Time.time - startTime - 0.16666667f) * 6);
			}
			else if(Time.time - startTime < 0.5f)
			{
				// Sprites 2 and 5 grow in both width and height. Sprite 5 starts at x = 1 − width,
				// so it grows from the opposite horizontal edge to sprite 2.
				electricity2.Part = new Rect(0, 0, (Time.time - startTime - 0.33333334f) * 6, (Time.time - startTime - 0.33333334f) * 6);
				electricity5.Part = new Rect(1 - (Time.time - startTime - 0.33333334f) * 6, 0, (Time.time - startTime - 0.33333334f) * 6, (Time.time - startTime - 0.33333334f) * 6);
			}
			else if(Time.time - startTime < 0.6666667f)
			{
				// Sprite 2 shrinks toward its far corner, keeping x + width and y + height at 1.
				// Sprite 5 keeps x at 0 and shrinks toward the top.
				electricity2.Part = new Rect((Time.time - startTime - 0.5f) * 6, (Time.time - startTime - 0.5f) * 6, 1 - (Time.time - startTime - 0.5f) * 6, 1 - (Time.time - startTime - 0.5f) * 6);
				electricity5.Part = new Rect(0, (Time.time - startTime - 0.5f) * 6, 1 - (Time.time - startTime - 0.5f) * 6, 1 - (Time.time - startTime - 0.5f) * 6);
			}
			else if(Time.time - startTime < 0.8333333f)
			{
				// Dividing by 2 limits sprites 3 and 4 to half width. Sprite 3 grows rightward
				// from the left edge, and sprite 4 grows leftward from the right edge, so each
				// reaches 0.5 at 0.833 s.
				electricity3.Part = new Rect(0, 0, (Time.time - startTime - 0.6666667f) * 6 / 2, 1);
				electricity4.Part = new Rect(1 - (Time.time - startTime - 0.6666667f) * 6 / 2, 0, (Time.time - startTime - 0.6666667f) * 6 / 2, 1);
			}
			else if(Time.time - startTime < 1f)
			{
				// Sprite 3 keeps its right edge at 0.5 while its left edge moves in. Sprite 4
				// keeps x at 0.5 while its width falls from 0.5 to 0.
				electricity3.Part = new Rect((Time.time - startTime - 0.8333333f) * 6 / 2, 0, 0.5f - (Time.time - startTime - 0.8333333f) * 6 / 2, 1);
				electricity4.Part = new Rect(0.5f, 0, 0.5f - (Time.time - startTime - 0.8333333f) * 6 / 2, 1);
			}
			else
			{
				// From 1.0 s to the end of the loop at 1.1 s, all six sprites are cleared. This
				// removes any partial crop left by the last frame of an earlier phase.
				electricity1.Part = new Rect(0, 0, 0, 0);
				electricity2.Part = new Rect(0, 0, 0, 0);
				electricity3.Part = new Rect(0, 0, 0, 0);
				electricity4.Part = new Rect(0, 0, 0, 0);
				electricity5.Part = new Rect(0, 0, 0, 0);
				electricity6.Part = new Rect(0, 0, 0, 0);
			}
			
			yield return 1;
		}
	}
	
	void Init()
	{
		electricity1.Part = new Rect(0, 0, 0, 0);
		electricity2.Part = new Rect(0, 0, 0, 0);
		electricity3.Part = new Rect(0, 0, 0, 0);
		electricity4.Part = new Rect(0, 0, 0, 0);
		electricity5.Part = new Rect(0, 0, 0, 0);
		electricity6.Part = new Rect(0, 0, 0, 0);
	}
	
	void Show()
	{
		if(MissionData.CurrentMissionIndex <= 9)
		{

		}
		
		// Appear runs alongside the calls that follow, so the button image and touchability are
		// set on the same frame the sweep begins.
		StartCoroutine(Appear());  
		_self.SetImage(R.factory_upgrade);
		_self.isTouchAble = true;
	}
	
	void Update()
	{
		if(_isUpgradePress)
		{
			// This uses the same 0.1 s frame alternation as Appear, for the five sprites that the
			// touch handlers reveal.
			if(Time.time % 0.2f > 0.1f)
			{
				electricity1.SetImage("factory_upgrade_electricity11");
				electricity2.SetImage ("factory_upgrade_electricity21");
				electricity3.SetImage("factory_upgrade_electricity31");
				electricity5.SetImage("factory_upgrade_electricity41");
				electricity6.SetImage("factory_upgrade_electricity51");
			}
			else
			{
				electricity1.SetImage("factory_upgrade_electricity12");
				electricity2.SetImage ("factory_upgrade_electricity22");
				electricity3.SetImage ("factory_upgrade_electricity32");
				electricity5.SetImage ("factory_upgrade_electricity42");
				electricity6.SetImage ("factory_upgrade_electricity52");
			}
		}
	}
}
