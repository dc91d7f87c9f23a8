/*
 * Switches the factory header between the endless label without a number and the mission label
 * showing the current mission index.
 */
using UnityEngine;

public class MissionText : MonoBehaviour {

	public Sprite text;
	public TextSprite value;
	
	public void SetToEndless()
	{
		text.SetImage(menu.R.factory_endless_text);
		value.gameObject.active = false;
	}
	
	public void SetToMission()
	{
		text.SetImage(menu.R.factory_mission_text);
		
		value.gameObject.active = true;
		value.Text = MissionData.CurrentMissionIndex.ToString();
	}
}
