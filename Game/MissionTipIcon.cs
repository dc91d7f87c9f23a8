/*
 * Shows progress toward one mission objective as current and goal numbers, then a tick once the
 * goal is met. The objective is chosen through iconType, which also sets the picture. Every fifth
 * frame Update reads the matching counter. ClampToGoal caps that count and, on reaching the goal,
 * swaps the numbers for the tick and sets _done, which stops further polling. The value property
 * runs a pulse animation only when the shown number actually changes.
 */
using UnityEngine;
using System.Collections;
using game;

public class MissionTipIcon : MonoBehaviour {
	
	public enum MissionIconType{
		DriveDis,
		HitZombie,
		ShootZombie,
		KillZombie,
		KillStrengthZombie,
		KillRecoveryZombie,
	}
	
	private Sprite _icon;
	private TextSprite _value;
	private TextSprite _goalValue;
	private Sprite _tick;
	
	/// <summary>
	/// Once true, the icon is frozen with its tick showing. Nothing here clears it again.
	/// </summary>
	private bool _done;
	
	private MissionIconType _iconType;
	public MissionIconType iconType {
		get{return _iconType;}
		set{
			_iconType = value;
			// Reset to white on each assignment because only the recovery-zombie type tints the
			// icon.
			_icon.color = Color.white;
			switch(value){
			case MissionIconType.DriveDis:
				_icon.SetImage(R.mission_icon_drivemiles);
				break;
			case MissionIconType.HitZombie:
				_icon.SetImage(R.mission_icon_hitzombie);
				break;
			case MissionIconType.ShootZombie:
				_icon.SetImage(R.mission_icon_killdeadwalkbyguns);
				break;
			case MissionIconType.KillZombie:
				_icon.SetImage(R.mission_icon_killdeadwalk);
				break;
			case MissionIconType.KillStrengthZombie:
				_icon.SetImage(R.smallicon_katoon_str);
				break;
			case MissionIconType.KillRecoveryZombie:
				_icon.SetImage(R.smallicon_katoon_common);
				_icon.color = Color.red;
				break;
			}
		}
	}
	
	private string value{
		get{return _value.Text;}
		set{
			if(_value.Text == value)
				return ;
			
			_value.Text = value;
			// Restarts the pulse on each change instead of stacking several scale coroutines.
			StopAllCoroutines();
			StartCoroutine(ScaleAnim());
		}
	}
	
	private string goalValue{
		get{return _goalValue.Text;}
		set{
			if(_goalValue.Text != value){
				_goalValue.Text = value;
			}
		}
	}
	
	private void Awake(){
		_icon = GetComponent<Sprite>();
		_value = transform.Find("CurrentValue").GetComponent<TextSprite>();
		_goalValue = transform.Find("GoalValue").GetComponent<TextSprite>();
		_tick = transform.Find("Tick").GetComponent<Sprite>();
		
		_done = false;
		_tick.gameObject.active = false;
	}
	
	/// <summary>
	/// Caps the count at the goal, so a goal of 500 and a current value of 523 shows 500. Reaching
	/// the goal permanently switches the icon to the tick. A goal of 0 counts as met at once.
	/// </summary>
	private int ClampToGoal(int currentValue, int goalValue){
		if(currentValue >= goalValue){
			currentValue = goalValue;
			_done = true;
			_value.gameObject.active = false;
			_goalValue.gameObject.active = false;
			_tick.gameObject.active = true;
		}
		return currentValue;
	}
	
	private IEnumerator ScaleAnim(){
		float scale = 1;
		float t = 0.5f;
		float targetScale = 1.2f;
		
		transform.localScale = new Vector3(scale, scale, 1);
		// v = (1.2 - 1) * 2 / 0.5 = 0.8 per second, which reaches 1.2 at about 0.25 s. The sign
		// then flips so the scale heads back toward 1 for the rest of the 0.5 s, and the final
		// line snaps it to 1.
		float v = (targetScale - scale) * 2 / t;
		while(t > 0){
			scale += v * Time.deltaTime;
			if(scale > targetScale){
				v = -v;
			}
			
			transform.localScale = new Vector3(scale, scale, 1);
			t -= Time.deltaTime;
			yield return 0;
		}
		
		transform.localScale = new Vector3(1, 1, 1);
	}
	
	private void Update() {
		if(_done){
			return;
		}
		
		// Polling every fifth frame spreads the reads of mission counters and the text
		// comparisons.
		if(Time.frameCount % 5 != 0)
			return ;
		
		MissionAttribute attr = MissionData.CurrentMission;
		switch(_iconType){
		case MissionIconType.DriveDis:
			int distance = (int)Global.distance;
			int goalDis = (int)attr.driveDis;
			distance = ClampToGoal(distance, goalDis);
			value = distance + string.Empty;
			goalValue = "c" + goalDis;
			break;
		case MissionIconType.HitZombie:
			int hit = (int)attr.currentHitZombie;
			int goalHit = attr.hitZombie;
			hit = ClampToGoal(hit, goalHit);
			value = hit + string.Empty;
			goalValue = "c" + goalHit;
			break;
		case MissionIconType.ShootZombie:
			int shoot = attr.currentShootZombie;
			int goalShoot = attr.shootZombie;
			shoot = ClampToGoal(shoot, goalShoot);
			value = shoot + string.Empty;
			goalValue = "c" + goalShoot;
			break;
		case MissionIconType.KillZombie:
			int killZombie = Global.killedZombie;
			int goalKill = attr.killZombie;
			killZombie = ClampToGoal(killZombie, goalKill);
			value = killZombie + string.Empty;
			goalValue = "c" + goalKill;
			break;
		case MissionIconType.KillStrengthZombie:
			int killStrength = attr.currentKillStrenthZombie;
			int goalStrength = attr.killStrengthZombie;
			killStrength = ClampToGoal(killStrength, goalStrength);
			value = killStrength + string.Empty;
			goalValue = "c" + goalStrength;
			break;
		case MissionIconType.KillRecoveryZombie:
			int killRecovery = attr.currentKillRecoveryZombie;
			int goalRecovery = attr.killRecoveryZombie;
			killRecovery = ClampToGoal(killRecovery, goalRecovery);
			value = killRecovery + string.Empty;
			goalValue = "c" + goalRecovery;
			break;
		}
	}
}
