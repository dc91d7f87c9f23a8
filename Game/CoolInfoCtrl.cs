/*
 * Counts down the overheat cooldown in a label of whole seconds, starting from TopGunData.CoolCD
 * when Show is called. When it reaches zero it clears the overheat progress and hides itself.
 */
using UnityEngine;

public class CoolInfoCtrl : SingletonMonoBehaviour<CoolInfoCtrl> {
	
	public TextSprite cd;
	
	private float _timeCount;
	
	private void Awake(){
		instance.gameObject.SetActive(false);
	}
	
	public void Show(){
		gameObject.SetActive(true);
		_timeCount = TopGunData.CoolCD;
	}
	
	private void Update(){
		if(Global.isPaused) return;
		
		// The label is rewritten only when the whole-second floor changes. For example, going from
		// 2.05 to 1.98 writes "1s".
		int lastIntValue = Mathf.FloorToInt(_timeCount);
		
		_timeCount -= Time.deltaTime;
		
		int intValue = Mathf.FloorToInt(_timeCount);
		
		if(lastIntValue != intValue){
			cd.Text = intValue + "s";
		}
		if(_timeCount <= 0){
			TopGunData.overHeatProgress = 0;
			gameObject.SetActive(false);
		}
	}
}
