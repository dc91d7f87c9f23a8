/*
 * Draws the portrait version of the quit dialog with immediate-mode GUI, showing at most two
 * entries from the banner-ad source list. Awake builds the styles and takes the list from
 * FTBannerAdSource.instance. Show refuses to open when that list is null or empty. Each OnGUI pass
 * lays out the background, title, entries and buttons in standard-resolution units scaled to the
 * screen. The offsets are tighter than the landscape layout's, and several textures are drawn with
 * scale factors. Yes quits the application; No and an invisible corner button deactivate the
 * dialog.
 */
using System.Collections.Generic;	
using UnityEngine;
using Lantevan.BannerAd;
using Lantevan.Base;
[AddComponentMenu("BannerAd/ExitDialog_Portrait")]
public class FTExitDialogAdPortrait : MonoBehaviour
{
	public Texture2D background;
	public Texture2D itemBackground;
	public Texture2D button;
	public Texture2D okButton;
	public Font titleFont;
	public Font desFont;
	
	
	private GUIStyle _desStyle;
	private GUIStyle _titleStyle;
	List <BannerAdSource> _src;
	
	private GUIStyle _buttonStyle;
	public bool showOnAwake = false;
	
	void Awake()
	{
		_desStyle = new GUIStyle();
		_desStyle.font = desFont;
		_desStyle.normal.textColor = Color.black;
		// Overflow clipping lets description and "Download" text run past their label rects
		// instead of being cut at the edge.
		_desStyle.clipping = TextClipping.Overflow;
		
		_titleStyle = new GUIStyle();
		_titleStyle.font = titleFont;
		_titleStyle.normal.textColor = Color.black;
		
		if(FTBannerAdSource.instance != null)
		{
			_src = FTBannerAdSource.instance.icons;
		}
		
		_buttonStyle = new GUIStyle();
		_buttonStyle.font = desFont;
		_buttonStyle.normal.textColor = Color.black;
		_buttonStyle.normal.background = okButton;
		_buttonStyle.alignment = TextAnchor.MiddleCenter;
		
		gameObject.active = showOnAwake;
	}
	
	public bool Show()
	{
		if(_src == null || _src.Count == 0)
		{
			return false;
		}
		// Activating the object is what starts OnGUI calls; while it is inactive, nothing is
		// drawn.
		gameObject.active = true;
		return true;
	}
	
	public void Hide()
	{
		gameObject.active = false;
	}
	
	void OnGUI()
	{
		if(_src == null || _src.Count == 0)
			return;
		
		Matrix4x4 oldMatrix = GUI.matrix;
		
		float midX = ScreenUtil.STANDARD_WIDTH / 2;
		float midY = ScreenUtil.STANDARD_HEIGHT / 2;
		// All positions below are standard-resolution units; the matrix scales them to the screen
		// and is restored before returning.
		GUI.matrix = Matrix4x4.Scale(new Vector3(ScreenUtil.rateX, ScreenUtil.rateY, 1));
		
		GUISupport.DrawTextureMiddle(background, midX, midY, 1, 0.8f);
		DrawTitle(midX - 130, midY - 190);
		
		// With more than two sources, only indices 0 and 1 are shown.
		if(_src.Count == 1)
		{
			DrawItem(midX, midY - 80, _src[0]);
		}
		else
		{
			DrawItem(midX, midY - 80, _src[0]);
			DrawItem(midX, midY + 60 , _src[1]);
		}
		DrawYesButton(midX - 120, midY + 160, 100, 50);
		DrawNoButton(midX + 120, midY + 160, 100, 50);
		
		

        // Invisible close button, 50x50, placed 160 units right of centre and 200 up.
        if (GUI.Button(new Rect(midX + 160, midY - 200, 50, 50), GUIContent.none,GUIStyle.none))
        {
            Hide();
        }


        GUI.matrix = oldMatrix;
	}
	
	private void DrawTextureMiddle(Texture2D tex, float midX, float midY)
	{
		GUISupport.DrawTexture(tex, midX - tex.width / 2, midY - tex.height / 2 , 1);
	}
	
	private void DrawItem(float midX, float midY, BannerAdSource src)
	{
		GUISupport.DrawTextureMiddle(itemBackground, midX, midY, 1, 0.5f);
		if(src.isBannerBar)
			DrawItemWithBanner(midX, midY, src);
		else
			DrawItemWithText(midX, midY, src);
	}
	
	private void DrawItemWithBanner(float midX, float midY, BannerAdSource src)
	{
		float width = src.icon.width;
		float height = src.icon.height;
		
		// The banner is drawn through GUISupport with a 0.7 factor, but the clickable rect below
		// is built from the icon's full pixel size.
		GUISupport.DrawTextureMiddleWithSize(src.icon, midX, midY, width, height, 0.7f);
		
		if(GUI.Button(new Rect(midX - width / 2, midY - height / 2, width, height), GUIContent.none,GUIStyle.none))
		{
			Application.OpenURL(src.marketLink);
		}
		
	}
	
	private void DrawItemWithText(float midX, float midY, BannerAdSource src)
	{
		DrawDownLoad(midX + 100, midY + 30, src);
		DrawTextureMiddle(src.icon, midX - 150, midY);
		GUI.Label(new Rect(midX - 100, midY - 45, 400, 50), src.gameName, _titleStyle);
		GUI.Label(new Rect(midX - 100, midY - 10 , 300, 50), src.desc, _desStyle);
	}
	
	private void DrawDownLoad(float midX, float midY, BannerAdSource src)
	{
		// The download button is drawn at 0.8 of its texture size and centred on midX/midY. A
		// 100x50 texture gives an 80x40 rect starting at midX-40, midY-20.
		if(GUI.Button(new Rect(midX - button.width * 0.8f / 2, midY - button.height * 0.8f  / 2, button.width * 0.8f , button.height * 0.8f), button, GUIStyle.none))
		{
			Application.OpenURL(src.marketLink);
		}
		GUI.Label(new Rect(midX - 50, midY - 10, 200, 200), "Download", _desStyle);
	}
	
	void DrawYesButton(float midX, float midY, float width, float height)
	{
		// A width of 100 becomes 120, so each button spans 60 units either side of its centre.
		width *= 1.2f;
		if(GUI.Button(new Rect(midX - width / 2, midY - height / 2, width, height), "Yes",  _buttonStyle))
		{
			Application.Quit();
		}
	}
	
	void DrawNoButton(float midX, float midY, float width, float height)
	{
		width *= 1.2f;
		if(GUI.Button(new Rect(midX - width / 2, midY - height / 2, width, height), "No",  _buttonStyle))
		{
            gameObject.active = false;
		}
	}
	
	void DrawTitle(float x, float y)
	{
		// The title switches _titleStyle to white and then back to black, because the entry names
		// drawn with the same style must stay black.
		_titleStyle.normal.textColor = Color.white;
		GUI.Label(new Rect(x, y, 400, 200), "Are you sure to QUIT?", _titleStyle);
		_titleStyle.normal.textColor = Color.black;
	} 
}
