/*
 * Draws one zombie's health bar and crit marker with immediate-mode GUI just above its screen
 * position. ZombieBehaviour feeds percent every frame and calls ShowBlood, Flash and Reset. The
 * bar stays up while keepShowBlood is set, or otherwise for _bloodKeepTime seconds while fading;
 * Flash blinks the fill. The static enable flag hides every bar at once.
 */
using UnityEngine;
using System;


public class ZombieGUI : MonoBehaviour
{
	public Texture2D        bloodBarFront;
	public Texture2D		bloodBarBg;
	public Texture2D		bloodLight;
	public Texture2D		crit;

	[NonSerialized]
	public float           percent;
	public bool            showLight;
	public bool            keepShowBlood;

	private float _critShowTime;
	public AnimationCurve  critScaleCurve;

	private bool _isFlash;
	private float _flashTimeCount;
	private int _flashCount;

	static public bool enable = true;
	
	/// <summary>
	/// Starting far above the keep time hides the bar until ShowBlood sets it to 0.
	/// </summary>
	private float _bloodShowTime = 100;
	private float _bloodKeepTime = 3;
	private Color _bloodColor = Color.white;
	
	// OnGUI runs once per GUI event (layout, repaint, input): the counters advance by the frame's
	// time in its first call of a frame only.
	private int _guiFrame = -1;
	private float _guiDeltaTime;
	
	void Awake()
	{
		critScaleCurve = new AnimationCurve();
		critScaleCurve.AddKey(0, 0);
		critScaleCurve.AddKey(0.8f, 1.2f);
		critScaleCurve.AddKey(1, 1);

		// The crit marker draws only while this is below 1.
		_critShowTime = 10;
	}

	public void Reset()
	{
		_critShowTime = 10;
		// 10 exceeds the default keep time of 3, so the bar stays hidden after a reset.
		_bloodShowTime = 10;
	}
	
	void OnGUI()
	{
		if (!enable)
			return;

		_guiDeltaTime = Time.frameCount == _guiFrame ? 0 : Time.deltaTime;
		_guiFrame = Time.frameCount;
		// Anchors 0.4 units above the zombie's pivot.
		var pos = Camera.main.WorldToScreenPoint(this.transform.position + new Vector3(0, 0.4f, 0));
		
		if (keepShowBlood)
		{
			DrawBloodBar(pos);
		}
		else if (_bloodShowTime < _bloodKeepTime)
		{
			_bloodShowTime += _guiDeltaTime;
			DrawBloodBar(pos);
		}
		
		if (_critShowTime < 1)
		{
			_critShowTime += _guiDeltaTime;
			
			float scale = critScaleCurve.Evaluate(_critShowTime);
			
			DrawCrip(pos, scale);
		}
	}
	

	/// Called by the Zombie when being hurt
	
	
	public void ShowBlood()
	{
		ShowBlood(3);
	}
	
	public void ShowBlood(float keepTime)
	{
		_bloodShowTime = 0;
		_bloodKeepTime = keepTime;
	}
	
	public void ShowCrit()
	{
	}
	
	public Color BloodColor
	{
		get { return _bloodColor; }
		set { _bloodColor = value; }
	}

	public void Flash()
	{
		_isFlash = true;
		_flashTimeCount = 0;
		_flashCount = 0;
	}
	
	void DrawBloodBar(Vector3 screenPosition)
	{
		//init value
		var realScale = screenPosition.z < 2 ? 1 : screenPosition.z / 2;
		
		var bloodW = bloodBarFront.width / realScale;
		var bloodH = bloodBarFront.height / realScale;
		var bgW    = bloodBarBg.width / realScale;
		var bgH    = bloodBarBg.height / realScale;
		
		// Fades from 1 at 0 s to 0 at 3 s, e.g. 1.5 s gives alpha 0.5.
		float alpha = 1 - _bloodShowTime / 3;
		
		GUI.color = new Color(1, 1, 1, alpha);
		//draw back ground
		GUI.DrawTexture(new Rect(screenPosition.x - (bgW / 2), Screen.height - (screenPosition.y) - bgH / 2, bgW, bgH), bloodBarBg);
		
		//draw light
		_bloodColor.a = alpha;
		GUI.color = _bloodColor;
		if (showLight && bloodLight != null)
		{
			var lightW = bloodLight.width / realScale;
			var lightH = bloodLight.height / realScale;
			GUI.DrawTexture(new Rect(screenPosition.x - (lightW / 2), Screen.height - (screenPosition.y) - lightH / 2, lightW, lightH), bloodLight);
		}
		
		// Toggles every 0.2 s and stops once the count passes 10, about 2.2 s; counters advance
		// only while the bar is drawn.
		if (_isFlash)
		{
			_flashTimeCount += _guiDeltaTime;
			if (_flashTimeCount > 0.2f)
			{
				_flashCount ++;
				_flashTimeCount = 0;
				
				if (_flashCount > 10)
				{
					_isFlash = false;
				}
			}
		}
		
		// On even counts the fill is skipped, which makes the blink.
		if (_isFlash && _flashCount % 2 == 0)
		{
		}
		else
		{
			//draw blood
			GUI.DrawTextureWithTexCoords(new Rect(screenPosition.x - (bloodW / 2), Screen.height - (screenPosition.y) - bloodH / 2, bloodW * percent, bloodH),
			                             bloodBarFront,
			                             new Rect(0, 0, percent, 1));
		}
		
		
		// Resets the tint so later GUI drawing is not coloured.
		GUI.color = Color.white;
	}
	
	/// <summary>
	/// called by showCrit
	/// </summary>
	/// <param name="screenPosition">Screen position.</param>
	/// <param name="scale">Scale.</param>
	void DrawCrip(Vector3 screenPosition, float scale)
	{
		float w = crit.width * scale;
		float h = crit.height * scale;
		
		float x = screenPosition.x;
		// GUI y runs downward, so screen y is flipped and the marker sits a tenth of the screen
		// height lower.
		float y = Screen.height - screenPosition.y + Screen.height/10;

		GUI.DrawTexture(new Rect(x - w/2, y - h/2, w, h), crit);
	}
}
