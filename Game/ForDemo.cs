/*
 * Shows a red demo label and quits the application once the current mission index passes 10.
 */
using UnityEngine;

public class ForDemo : MonoBehaviour {

	public ForDemo()
	{

	}

	void OnGUI()
	{
		GUI.color = Color.red;
		GUILayout.Label("Example Studio  For Demo Only");
		GUI.color = Color.white;
	}

	void Update ()
	{
		if(MissionData.CurrentMissionIndex>10)
		{
			Application.Quit();
		}
	}

}
