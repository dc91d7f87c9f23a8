/*
 * Drives the car's health bar. The percent property clamps its value to 0..1, crops the front
 * sprite to that width, recolors it, and pulses the add button while health is low. A second
 * sprite shows the part just lost, and Update shrinks it toward the current percent at a quarter
 * of the bar per second. Clicking the add button spends glories to fill the car's health.
 */
using UnityEngine;
using LitJson;

public class CarBloodCtrl : SingletonMonoBehaviour<CarBloodCtrl> {
	
	public Sprite bloodFront;
	public Sprite bloodHurt;
	public Sprite add;
	
	public FloatCost floatcost;
	
	float _percent;
	float _lastPercent;
	
	void Awake () {
		instance.Reset();
		add.touchDown = (w) => {
			return true;
		};
		add.touchClick = (w) => {
			// The price depends on the current scene, and glories are checked before fullness, so
			// a player who is short sees the message even at full health.
			int cost = EconomicData.bloodAddCost[Global.SceneIndex];
			if(Profile.meritorious < cost) {
				SingletonMonoBehaviour<GamingUICtrl>.instance.messagePop.Show( 
					new Vector3(0,50,-10), Vector3.up * 50, "no enough glories!");
				return true;
			}
			// A full bar takes no purchase, so no glories are spent.
			if(percent == 1) {
				return true;
			}
			SingletonMonoBehaviour<GameController>.instance.driveCar.MakeBloodFull();
			Profile.meritorious -= cost;
			
			floatcost.Show(add.transform.position + new Vector3(50, -20, -1), new Vector3(0, 20, 0), cost + "");
			SingletonMonoBehaviour<GameSound>.instance.Play("upgrade_click");
			DataAnalysis.AddBlood(MissionData.CurrentMissionIndex);
			return true;
		};
		floatcost.gameObject.SetActive(false);
	}
	
	void Reset () {
		percent = 1;
		_lastPercent = 1;
		bloodHurt.Part = new Rect(0, 0, 0, 1);
	}
	
	public float percent {
		get {
			return _percent;
		}
		set {
			if(value < 0) {
				value = 0;
			} else if(value > 1) {
				value = 1;
			}
			// The start of the lost part is taken again only when the hurt bar is empty. While it
			// is still shrinking, a second hit keeps the older, higher start, so the bar shows
			// everything lost since it last settled.
			if(bloodHurt.Part.width == 0) {
				_lastPercent = _percent;
			}
			_percent = value;
			bloodFront.Part = new Rect(0, 0, _percent, 1);
			if(value < 0.5f) {
				bloodFront.color = new Color(0.91764705882352940f, 0.30196078431372547f, 0, 1);
				if(value < 0.1f) {
					bloodFront.color = new Color(0.93333333333333333f, 0, 0, 1);
				}
				if(!add.animation.isPlaying) {
					add.animation.Play();
				}
			} else {
				bloodFront.color = new Color(0, 0.93725490196078427f, 0.47058823529411764f, 1);
				if(add.animation.isPlaying) {
					add.animation.Stop();
				}
			}
		}
	}
	
	void Update() {
		if(_lastPercent != _percent) {
			// Example: after a drop from 0.8 to 0.5, the lost part drains at 0.25 per second and
			// is gone after 1.2 seconds. The clamp stops it from passing the current value, which
			// makes the two equal and ends the animation.
			_lastPercent -= Time.deltaTime / 4f;
			if(_lastPercent < _percent) {
				_lastPercent = _percent;
			}
			bloodHurt.Part = new Rect(_percent, 0, _lastPercent - _percent, 1);
		}
	}
}
