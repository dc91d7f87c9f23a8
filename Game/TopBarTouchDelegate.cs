/*
 * Wires the pause button: it shows a pressed image while held. A click opens the pause page and
 * plays a click sound, but only while the game is not over.
 */
using UnityEngine;

public class TopBarTouchDelegate : MonoBehaviour {
	public Sprite pauseBtn;
	
	void Awake () {
		InitPauseBtn();
	}
	
	void InitPauseBtn () {
		pauseBtn.isTouchAble = true;
		pauseBtn.touchDown = (wrapper) => {
			pauseBtn.SetImage(game.R.gaming_btn_pause_press);
			return true;
		};
		pauseBtn.touchUp = (wrapper) => {
			pauseBtn.SetImage(game.R.gaming_btn_pause);
			return true;
		};
		pauseBtn.touchClick = (wrapper) => {
			if(Global.isGameOver) {
				return true;
			}
			SingletonMonoBehaviour<PausePage>.instance.Show();
			SingletonMonoBehaviour<GameSound>.instance.Play("upgrade_click");
			return true;
		};
	}
}
