/*
 * Draws a quit dialog with immediate-mode GUI for a landscape screen, promoting at most two
 * entries from the banner-ad source list. Awake builds the styles and takes that list from
 * FTBannerAdSource.instance, so the instance must exist before this component wakes. Show opens
 * the dialog only when the list has entries. Each OnGUI pass works in the fixed
 * standard-resolution space scaled to the screen and draws the background, title, entries and
 * Yes/No buttons. Yes quits the application, while No and an invisible corner button only
 * deactivate the dialog.
 */
using System.Collections.Generic;	
using UnityEngine;
using Lantevan.BannerAd;
using Lantevan.Base;
[AddComponentMenu("BannerAd/ExitDialog_Landscape")]
public class FTExitDialogAdLandscape : MonoBehaviour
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
		
		_titleStyle = new GUIStyle();
		_titleStyle.font = titleFont;
		_titleStyle.normal.textColor = Color.black;
		
		// If no ad source exists at wake time, _src stays null, and both Show and OnGUI then treat
		// the dialog as having nothing to show.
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
		// Returns false without activating the object when there is nothing to promote.
		if(_src == null || _src.Count == 0)
		{
			return false;
		}
		
		gameObject.SetActive(true);
		return true;
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	void OnGUI()
	{
		if(_src == null || _src.Count == 0)
			return;
		
		Matrix4x4 oldMatrix = GUI.matrix;
		
		float midX = ScreenUtil.STANDARD_WIDTH/ 2;
		float midY = ScreenUtil.STANDARD_HEIGHT / 2;
		// Every coordinate below is in standard-resolution units; the scale matrix maps them to
		// the real screen, and the old matrix is put back at the end of the pass.
		GUI.matrix = Matrix4x4.Scale(new Vector3(ScreenUtil.rateX, ScreenUtil.rateY, 1));
		
		GUISupport.DrawTextureMiddle(background, midX, midY, 1, 1.2f);
		DrawTitle(midX - 130, midY - 190);
		
		// At most the first two sources are drawn; any further entries are ignored.
		if(_src.Count == 1)
		{
			DrawItem(midX, midY - 70, _src[0]);
		}
		else
		{
			DrawItem(midX, midY - 70, _src[0]);
			DrawItem(midX, midY + 80 , _src[1]);
		}
		DrawYesButton(midX - 150, midY + 190, 100, 50);
		DrawNoButton(midX + 150 , midY + 190, 100, 50);
		
		

        // An unstyled, invisible 50x50 button, 290 units right of centre and 210 up, hides the
        // dialog.
        if (GUI.Button(new Rect(midX + 290, midY - 210, 50, 50), GUIContent.none,GUIStyle.none))
        {
            Hide();
        }


        GUI.matrix = oldMatrix;
	}
	
	private void DrawTextureMiddle(Texture2D tex, float midX, float midY)
	{
		// Centres the texture at its native pixel size. Integer division halves the sizes, so a
		// texture 101 wide starts 50 units left of midX.
		GUISupport.DrawTexture(tex, midX - tex.width / 2, midY - tex.height / 2 , 1);
	}
	
	private void DrawItem(float midX, float midY, BannerAdSource src)
	{
		DrawTextureMiddle(itemBackground, midX, midY);
		if(src.isBannerBar)
			DrawItemWithBanner(midX, midY, src);
		else
			DrawItemWithText(midX, midY, src);
	}
	
	private void DrawItemWithBanner(float midX, float midY, BannerAdSource src)
	{
		GUISupport.DrawTextureMiddle(src.icon, midX, midY, 1, 1);
		int width = src.icon.width;
		int height = src.icon.height;
		
		// The hit area matches the icon's pixel size, so a tap anywhere on the banner opens its
		// market link.
		if(GUI.Button(new Rect(midX - width / 2, midY - height / 2, width, height), GUIContent.none,GUIStyle.none))
		{
			Application.OpenURL(src.marketLink);
		}
		
	}
	
	private void DrawItemWithText(float midX, float midY, BannerAdSource src)
	{
		DrawDownLoad(midX + 100, midY + 45 , src);
		DrawTextureMiddle(src.icon, midX - 200 , midY);
		GUI.Label(new Rect(midX - 120, midY - 45, 400, 50), src.gameName, _titleStyle);
		GUI.Label(new Rect(midX - 120, midY - 10 , 600, 50), src.desc, _desStyle);
	}
	
	private void DrawDownLoad(float midX, float midY, BannerAdSource src)
	{
		if(GUI.Button(new Rect(midX - button.width / 2, midY - button.height  / 2, button.width , button.height), button, GUIStyle.none))
		{
			Application.OpenURL(src.marketLink);
		}
		GUI.Label(new Rect(midX - 50, midY - 10, 200, 200), "Download", _desStyle);
	}
	
	void DrawYesButton(float midX, float midY, float width, float height)
	{
		// The width is widened by 1.2 before centring: a 100x50 request becomes a 120x50 rect from
		// midX-60 to midX+60.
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
		// _titleStyle is shared with the entry names, which are drawn in black, so it turns white
		// only for this label and is switched back at once.
		_titleStyle.normal.textColor = Color.white;
		GUI.Label(new Rect(x, y, 400, 200), "Are you sure to QUIT?", _titleStyle);
		_titleStyle.normal.textColor = Color.black;
	} 
}
