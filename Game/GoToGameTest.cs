/*
 * Draws a full-screen loading texture on each GUI pass and offers version-based and manual ways to
 * wipe saved preferences.
 */
using UnityEngine;
using Lantevan.BannerAd;
using Lantevan.Base;

public class GoToGameTest : MonoBehaviour
{
	const string versionKey="crossx_version_key";

	const string currentVersion="version1.5.0";

	public Texture2D loadingTexture;
	float fadeCount;

	void CheckVersion ()
	{
		// If the stored version string differs from the current one, or none is stored, all
		// preferences are erased before the new version is recorded.
		var version=PlayerPrefs.GetString (versionKey, string.Empty);
		if (version != currentVersion) {
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.SetString (versionKey, currentVersion);
		}

		
	}

	void OnGUI ()
	{
		Matrix4x4 svaeMatrix = GUI.matrix;
		GUI.matrix = Matrix4x4.Scale (new Vector3 (ScreenUtil.rateX, ScreenUtil.rateY, 1));
		
		GUISupport.DrawTexture (loadingTexture, 0, 0, 1);
		
		GUI.matrix = svaeMatrix;	
	
		
		 
	}

	[ContextMenu ("ClearPref")]
	public void ClearPref ()
	{
		PlayerPrefs.DeleteAll ();
	}

}
