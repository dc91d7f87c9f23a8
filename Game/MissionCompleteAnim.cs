/*
 * Plays the mission-complete effect in slow motion, then ends the game. Show freezes gameplay
 * state, drops timeScale to 0.1 and starts the animation, the light fades and a spinning ball. The
 * end is reached through ShowCoroutine, which calls Disappear to restore time and fire GameEnd.
 */
using UnityEngine;
using System.Collections;

public class MissionCompleteAnim : SingletonMonoBehaviour<MissionCompleteAnim> {
	
	public AlphaAnim light;
	public GameObject ball;
	public AlphaAnim missionLight;
	
	private void Awake(){
		instance.gameObject.SetActiveRecursively(false);
	}
	
	[ContextMenu("show")]
	public void Show(){
		Global.isGameOver = true;
		Time.timeScale = 0.1f;
		gameObject.SetActiveRecursively(true);
		
		// Scale 0 hides the first frame. ShowCoroutine sets scale 1 after the end of that frame.
		transform.localScale = new Vector3(0, 0, 1);
		animation.Play();
		// A speed of 10 offsets timeScale 0.1, so the clip plays at about normal real-time speed.
		animation["MissionComplete"].speed = 10;
		
		light.SetAlpha(0);
		missionLight.SetAlpha(0);
		
		StartCoroutine(ShowCoroutine());
		StartCoroutine(RotateBallCoroutine());
	}
	
	private IEnumerator ShowCoroutine(){
		yield return new WaitForEndOfFrame();
		transform.localScale = new Vector3(1, 1, 1);
		light.FadeIn(0.1f);
		missionLight.FadeIn(0.2f);
		
		// WaitForSeconds uses scaled time, so at timeScale 0.1 this waits about 2 real seconds.
		yield return new WaitForSeconds(0.2f);
		Disappear();
	}
	
	private IEnumerator RotateBallCoroutine(){
		while(true){
			// Turns 180 degrees per scaled second, so it spins slowly while time is slowed and
			// faster once Disappear restores it.
			ball.transform.Rotate(0, 0, -180 * Time.deltaTime);
			yield return 0;
		}
	}
	
	private void Disappear(){
		Time.timeScale = 1;
		// Sends FadeOut with 0.5 to every component on this object and its children that has such
		// a method.
		BroadcastMessage("FadeOut", 0.5f);
		GameController.GameEnd(GameEndType.MissionComplete);
	}
}
