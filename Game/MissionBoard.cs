/*
 * Builds and shows the pause-screen mission briefing. Show pauses the game, rebuilds the content
 * from MissionData.CurrentMission, slides the board in and writes the mission number. The OK
 * button calls Hide, which removes the content and unpauses. The content is a throwaway child
 * object, _desObject, that holds one row per nonzero objective and one row per nonzero reward. It
 * is destroyed on every rebuild and on hide, so rows never pile up.
 */
using UnityEngine;
using System.Collections;
using game;

public class MissionBoard : SingletonMonoBehaviour<MissionBoard> {
	
	public GameObject PREFAB_DRIVE_DISTANCE;
	public GameObject PREFAB_DIRVE_WITHOUT_GUN;
	public GameObject PREFAB_HIT_ZOMBIE;
	public GameObject PREFAB_KILL_ZOMBIE_BYGUNS;
	public GameObject PREFAB_KILL_ZOMBIE_ALL;
	public GameObject PREFAB_KILL_SPECIAL_ZOMBIE;
	public GameObject PREFAB_REWARD;
	public Sprite buttonOK;
	public TextSprite levelValue;
	
	/// <summary>
	/// Indexed by reward slot, in parallel with rewardTextPrefix and the mission's rewards array. A
	/// rewards array longer than four entries would run past both tables.
	/// </summary>
	private static string[] rewardIconName = {
		R.mission_reward_coin,
		R.common_meritorious_icon,
		R.smallicon_reward_nitro,
		R.smallicon_reward_shock
	};
	
	private static string[] rewardTextPrefix = {
		"num_golden",
		"num_blue",
		"num_blue",
		"num_blue"	
	};
	
	/// <summary>
	/// Container for the rows built by UpdateMissionContent; null whenever the board is hidden.
	/// </summary>
	private GameObject _desObject;
	
	private void Awake(){
		instance.gameObject.SetActiveRecursively(false);
		InitOKTouchEvent();
		GetComponent<Sprite>().touchDown = delegate(TouchWrapper w) {
			return true;
		};
	}
	
	private void InitOKTouchEvent() {
		buttonOK.isTouchAble = true;
		buttonOK.touchDown = delegate(TouchWrapper w) {
			buttonOK.SetImage(R.mission_ok_down);
			return true;
		};
		
		buttonOK.touchUp = delegate(TouchWrapper w) {
			buttonOK.SetImage(R.mission_ok);
			return true;
		};
		buttonOK.touchClick = delegate(TouchWrapper w) {
			Hide();
			GameSound.instance.Play("upgrade_click");
			return true;
		};
	}
	
	public void Show() {
		instance.gameObject.transform.parent = transform;
		instance.gameObject.transform.localPosition = new Vector3(0, 0, -5);
		instance.gameObject.SetActiveRecursively(true);
		
		UpdateMissionContent();
		
		// The board animates on the realtime clock in StartAnim, so it still slides in while the
		// game is paused here.
		Global.isPaused = true;
		
		// Stops an earlier slide from fighting the new one when Show is called again before it
		// ends.
		StopAllCoroutines();
		StartCoroutine(StartAnim());
		
		levelValue.Text = MissionData.CurrentMissionIndex + "";
	}
	
	public void Hide(){
		instance.gameObject.SetActiveRecursively(false);
		if(_desObject != null){
			Destroy(_desObject);
			_desObject = null;
		}
		Global.isPaused = false;
	}
	
	private void UpdateMissionContent(){
		if(_desObject != null){
			Destroy(_desObject);
			_desObject = null;
		}
		_desObject = new GameObject("DesObject");
		
		_desObject.transform.parent = transform;
		_desObject.transform.localPosition = new Vector3(0, 0, -1);
		
		// idx counts only the rows actually created, so objective rows stack with no gaps: y 80,
		// 0, -80 and so on.
		int idx = 0;
		if(MissionData.CurrentMission.driveDis > 0){
			// A gun-free mission uses a different distance row but still takes one slot.
			if(MissionData.CurrentMission.withoutGunDriveDis){
				CreateDes(PREFAB_DIRVE_WITHOUT_GUN, idx, (int)MissionData.CurrentMission.driveDis);
			}else{
				CreateDes(PREFAB_DRIVE_DISTANCE, idx, (int)MissionData.CurrentMission.driveDis);
			}
			idx++;
		}
		if(MissionData.CurrentMission.hitZombie > 0){
			CreateDes(PREFAB_HIT_ZOMBIE, idx, MissionData.CurrentMission.hitZombie);
			idx++;
		}
		if(MissionData.CurrentMission.shootZombie > 0){
			CreateDes(PREFAB_KILL_ZOMBIE_BYGUNS, idx, MissionData.CurrentMission.shootZombie);
			idx++;
		}
		if(MissionData.CurrentMission.killZombie > 0){
			CreateDes(PREFAB_KILL_ZOMBIE_ALL, idx, MissionData.CurrentMission.killZombie);
			idx++;
		}
		if(MissionData.CurrentMission.killStrengthZombie > 0){
			CreateKillSpecialZombieDes(PREFAB_KILL_SPECIAL_ZOMBIE, ZombieData.ZombieType.Strength, 
				idx, MissionData.CurrentMission.killStrengthZombie);
			idx ++;
		}
		if(MissionData.CurrentMission.killRecoveryZombie > 0){
			CreateKillSpecialZombieDes(PREFAB_KILL_SPECIAL_ZOMBIE, ZombieData.ZombieType.Recover,
				idx, MissionData.CurrentMission.killRecoveryZombie);
			idx ++;
		}
		 
		// Reward rows keep their slot i for icon and prefix lookup, but count sets their vertical
		// position, so skipped slots leave no gap.
		int count = 0;
		for(int i = 0; i < MissionData.CurrentMission.rewards.Length; ++i){
			if(MissionData.CurrentMission.rewards[i] > 0){
				CreateRewards(PREFAB_REWARD, count, rewardIconName[i], 
					MissionData.CurrentMission.rewards[i], i);
				count ++;
			}
		}
	}
	
	private GameObject CreateDes(GameObject prefab, int idx, int value){
		GameObject row = Instantiate(prefab) as GameObject;
		
		row.transform.parent = _desObject.transform;
		row.transform.localPosition = new Vector3(-250, 80 - idx * 80, 0);
		
		// Only the first TextSprite found in the prefab gets the target number.
		row.GetComponentInChildren<TextSprite>().Text = value.ToString();
		
		return row;
	}
	
	private GameObject CreateKillSpecialZombieDes(GameObject prefab, ZombieData.ZombieType type, 
		int idx, int value) {
		
		GameObject row = Instantiate(prefab) as GameObject;
		
		row.transform.parent = _desObject.transform;
		row.transform.localPosition = new Vector3(-250, 80 - idx * 80, 0);
		
		Sprite body = row.transform.Find("Body").GetComponent<Sprite>();
		Sprite enm = row.GetComponent<Sprite>();
		// Strength and recovery zombies share the common body prefab and differ only in images and
		// tint. Any other type gets the green-tinted fallback.
		if(type == ZombieData.ZombieType.Strength){
			body.SetImage(R.smallicon_str_zombie);
			enm.SetImage(R.smallicon_katoon_str);
		}else if(type == ZombieData.ZombieType.Recover){
			body.SetImage(R.smallicon_recov_zombie);
			enm.SetImage(R.smallicon_katoon_common);
			enm.color = Color.red;
		}else{
			body.SetImage(R.smallicon_miss_zombie);
			enm.SetImage(R.smallicon_katoon_common);
			enm.color = Color.green;
		}
		
		row.GetComponentInChildren<TextSprite>().Text = "x" + value.ToString();
		return row;
	}
	
	private GameObject CreateRewards(GameObject prefab, int idx, string imageName, int value, int slot){
		GameObject row = Instantiate(prefab) as GameObject;
		
		row.transform.parent = _desObject.transform;
		// Rewards sit in a right-hand column, 60 units apart, starting at y 70.
		row.transform.localPosition = new Vector3(220, 70 - 60 * idx, 0);
		
		Sprite icon = row.transform.Find("Icon").GetComponent<Sprite>();
		// Slots 2 and 3 use smaller icons, shrunk to 80% to match.
		if(slot == 2 || slot == 3){
			icon.transform.localScale = new Vector3(0.8f, 0.8f, 1);	
		}
		icon.SetImage(imageName);
		TextSprite count = row.transform.Find("Count").GetComponent<TextSprite>();
		count.prefix = rewardTextPrefix[slot];
		count.Text = string.Empty + value;
		return row;
	}
	
	/// <summary>
	/// Drops the board from y 480 to -50 over 0.4 s, at 530 / 0.4 units per second. It then rises
	/// 50 units in the last 0.1 s, and the final line snaps it to exactly 0.
	/// </summary>
	private IEnumerator StartAnim(){
		float lastTime = Time.realtimeSinceStartup;
		float y = 480;
		float timeCount = 0.5f;
		transform.localPosition = new Vector3(0, y, -1);
		while(timeCount > 0){
			float deltaTime = Time.realtimeSinceStartup - lastTime;
			if(timeCount > 0.1f){
				y -= deltaTime * 530 / 0.4f;
			}else if(timeCount > 0){
				y += deltaTime * 50 / 0.1f;
			}
			
			lastTime = Time.realtimeSinceStartup;
			timeCount -= deltaTime;
			transform.localPosition = new Vector3(0, y, -1);
			yield return 0;
		}
		transform.localPosition = new Vector3(0, 0, -1);
	}
}
