/*
 * Fills the in-game mission tip panel once, at Start. Endless mode shows the best-distance label
 * and keeps it current in Update. Mission 0 shows the tutorial sprite. Any other mission gets one
 * progress icon per nonzero objective.
 */
using UnityEngine;

public class MissionTip : SingletonMonoBehaviour<MissionTip> {
	
	public GameObject PREFAB_MISSION_TIP;
	public Sprite tutorial;
	public GameObject bestDistance;
	
	/// <summary>
	/// Set only in endless mode; Update uses null to mean there is nothing to refresh.
	/// </summary>
	private TextSprite _bestDistance;
	
	private void Start(){
		InitMissionTipContent();
	}
	
	private void InitMissionTipContent(){
		if(Global.gameMode == GameMode.ENDLESS){
			bestDistance.SetActive(true);
			tutorial.gameObject.SetActive(false);
			_bestDistance = bestDistance.transform.Find("Value").GetComponent<TextSprite>();
			return ;
		}
		
		bestDistance.SetActive(false);
		if(MissionData.CurrentMissionIndex == 0){
			tutorial.gameObject.SetActive(true);
		}else{
			tutorial.gameObject.SetActive(false);
			int idx = 0;
			if(MissionData.CurrentMission.driveDis > 0){
				CreateIcon(MissionTipIcon.MissionIconType.DriveDis, idx);
				idx ++;
			}
			if(MissionData.CurrentMission.hitZombie > 0){
				CreateIcon(MissionTipIcon.MissionIconType.HitZombie, idx);
				idx ++;
			}
			if(MissionData.CurrentMission.shootZombie > 0){
				CreateIcon(MissionTipIcon.MissionIconType.ShootZombie, idx);
				idx ++;
			}
			if(MissionData.CurrentMission.killZombie > 0){
				CreateIcon(MissionTipIcon.MissionIconType.KillZombie, idx);
				idx ++;
			}
			if(MissionData.CurrentMission.killStrengthZombie > 0){
				CreateIcon(MissionTipIcon.MissionIconType.KillStrengthZombie, idx);
				idx ++;
			}
			if(MissionData.CurrentMission.killRecoveryZombie > 0){
				CreateIcon(MissionTipIcon.MissionIconType.KillRecoveryZombie, idx);
				idx ++;
			}
		}
	}
	
	private void Update() {
		if(_bestDistance == null)
			return;
		
		// Builds the text once per frame for comparison, but assigns it only when it changed.
		if(_bestDistance.Text != Global.record.distance  + string.Empty){
			_bestDistance.Text = Global.record.distance + string.Empty;
		}
	}
	
	private GameObject CreateIcon(MissionTipIcon.MissionIconType type, int idx){
		GameObject icon = Instantiate(PREFAB_MISSION_TIP) as GameObject;
		icon.transform.parent = transform;
		// Icons run left to right at x -90, 0, 90 and so on, in the same fixed objective order as
		// the briefing board.
		icon.transform.localPosition = new Vector3(-90 + idx * 90, 30, -1);
		// This setter needs _icon, which the icon's Awake sets while Instantiate runs above.
		icon.GetComponent<MissionTipIcon>().iconType = type;
		return icon;
	}
}
