/*
 * Debug page drawn with immediate-mode GUI. It lets a tester edit each gun's power and fire rate
 * and the current mission index, then start the game through the loading scene or wipe saved
 * preferences. All fields are drawn and read back every GUI pass.
 */
using UnityEngine;

public class NumercalPlaningPage : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}

	void OnGUI ()
	{
		GUILayout.BeginHorizontal ();
		GUIGunsData ();
		GUIZombieData ();
	
		if (GUILayout.Button ("StartGame")) {
			Loading.LoadTo ("menu");
		}
		if (GUILayout.Button ("Clear Game Pref")) {
			PlayerPrefs.DeleteAll ();
		}
		MissionData.CurrentMissionIndex = (int)GUIFloat ("mission level:", MissionData.CurrentMissionIndex);
		GUILayout.EndHorizontal ();
	}

	private void GUIZombieData ()
	{
		GUILayout.BeginVertical ();
		var zombieTypes = System.Enum.GetValues (typeof(ZombieData.ZombieType));
		for (var i = 0; i < zombieTypes.Length; i++) {
		}
		
		GUILayout.EndVertical ();
	}
	
	private void GUIGunsData ()
	{
		gunsScrollPos = GUILayout.BeginScrollView (gunsScrollPos, GUILayout.Width (Screen.width / 2), GUILayout.Height (Screen.height));
		GUILayout.BeginVertical ();
		var gunTypes = System.Enum.GetValues (typeof(GunData.GunType));
		for (int i = 0; i < gunTypes.Length; i++) {			
			GUIGunAttribute (gunTypes.GetValue (i).ToString (), GunData.FindAttributeStatic ((GunData.GunType)gunTypes.GetValue (i)));
		}
		GUILayout.EndVertical ();
		GUILayout.EndScrollView ();
	}
	
	Vector2 gunsScrollPos = new Vector2 ();
	private void GUIGunAttribute (string gunName, GunAttributeStatic attribute)
	{
		GUILayout.BeginHorizontal ();
		GUILayout.Label (gunName);
		GUILayout.BeginVertical ();
		
		// Each field is read back as a float and truncated to a whole number before being stored.
		attribute.power = (int)GUIFloat ("power:", attribute.power);
		attribute.fireRate = (int)GUIFloat ("fireRate:", attribute.fireRate);
		GUILayout.EndVertical ();
		GUILayout.EndHorizontal ();
	}
	
	private float GUIFloat (string label, float value)
	{
		GUILayout.BeginHorizontal ();
		GUILayout.Label (label);
		string newStr = GUILayout.TextField (value.ToString (), GUILayout.Width (80));
		GUILayout.EndHorizontal ();
		float v = 0;
		// TryParse leaves v at 0 when parsing fails, so an empty or non-numeric field sets the
		// value to 0.
		float.TryParse (newStr, out v);
		return v;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
