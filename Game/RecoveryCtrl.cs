using UnityEngine;
using LitJson;

/// <summary>
/// Paid revive prompt shown after the car is destroyed; it counts down from 10 seconds and ends the
/// run when time runs out or cancel is pressed.
/// </summary>
public class RecoveryCtrl : SingletonMonoBehaviour<RecoveryCtrl> {
	
	public Sprite ok;		
	public Sprite cancel;
	public GameObject press;
	public TextSprite time;
	
	public TextSprite cost;
	
	public Animation showAnimation;
	
	float _time;
	
	int _count = 0;
	
	void Awake () {
		instance.gameObject.SetActive(false);
		ok.touchDown = (w) => {
			press.SetActive(true);
			return true;
		};
		ok.touchUp = (w) => {
			press.SetActive(false);
			return true;
		};
		// The cost is read before Hide, while _time still holds the moment of the click.
		ok.touchClick = (w) => {
			Profile.meritorious -= GetCost();
			GameController.GameRecovery();
			
			Hide();
			DataAnalysis.Survive(MissionData.CurrentMissionIndex);
			return true;
		};
		cancel.touchDown = (w) => {
			cancel.SetImage( game.R.confirm_cancel_press);
			return true;
		};
		cancel.touchUp = (w) => {
			cancel.SetImage( game.R.confirm_cancel);
			return true;
		};
		cancel.touchClick = (w) => {
			if(Global.gameMode == GameMode.MISSION) {
				GameController.GameEndReal(GameEndType.MissionFailed);
			} else {
				GameController.GameEndReal(GameEndType.Endless);
			}
			Hide();
			return true;
		};
		// due to penatration,all sub objects should have touch callback
		GetComponent<RGBARectangle>().touchDown = (w) => {
			return true;
		};
		_count = 0;
	}
	
	/// <summary>
	/// Answering faster costs more: 2 extra with under 3 seconds left, 1 extra with under 6.
	/// Endless example: scene 1 at 250 distance with 4 seconds left gives 10 + 25 + 1 = 36.
	/// </summary>
	int GetCost() {
		int dynamic = 0;
		if(_time < 3) {
			dynamic = 2;
		} else if(_time < 6) {
			dynamic = 1;
		}
		
		if(Global.gameMode == GameMode.ENDLESS) {
			return (Global.SceneIndex * 10 + (int)Global.distance / 10 + dynamic);
		} else {
			return (MissionData.CurrentMissionIndex / 10 + 1) * 3 + dynamic;
		}
	}
	
	public void Show () {
		transform.position = new Vector3(0, 0, -10);
		gameObject.SetActive(true);
		
		showAnimation.Play();
		_count ++;
		_time = 10.0f;
		
		press.SetActive(false);
	}
	
	/// <summary>
	/// Offered only once per run, only with at least 5 * (SceneIndex + 1) glories and at least the
	/// cost, and never on mission index 0. Before the first Show _time is 0, so GetCost gives the
	/// highest cost the countdown can ask.
	/// </summary>
	public bool showable {
		get {
			return (_count == 0 && Profile.meritorious >= 5 * (Global.SceneIndex + 1) && Profile.meritorious >= GetCost() && MissionData.CurrentMissionIndex != 0);
		}
	}
	
	public void Hide () {
		this.gameObject.SetActive(false);
	}
	
	void Update () {
		// The count shows the truncated seconds, so the last second reads 0 before the run ends.
		time.Text = (int)_time + "";
		_time -= Time.deltaTime;
		if(_time < 0) {
			Hide();
			GameController.GameEndReal(Global.gameMode == GameMode.MISSION? GameEndType.MissionFailed : GameEndType.Endless);
		}
		// Recomputed each frame because the dynamic part drops as _time falls.
		cost.Text = "-" + GetCost();
	}
}
