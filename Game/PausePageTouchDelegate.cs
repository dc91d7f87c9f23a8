/*
 * Wires the pause menu buttons in Awake. Resume hides the pause page, quit goes to the first menu,
 * and the sound button mutes or unmutes the global audio listener.
 */
using game;
using UnityEngine;
using Lantevan.Base;

public class PausePageTouchDelegate : MonoBehaviour
{
	public Sprite resumeBtn;
	public Sprite quitBtn;
	public Sprite soundBtn;

	// Use this for initialization
	private void Awake()
	{
		InitResume();
		InitQuit();
		InitSoundBtn();

		var mesh = GetComponent<RGBARectangle>();
		mesh.touchDown = w => true;
	}

	private void InitResume()
	{
		resumeBtn.isTouchAble = true;
		resumeBtn.touchDown = wrapper =>
		{
			resumeBtn.SetImage(R.pause_resume_down);
			return true;
		};
		resumeBtn.touchUp = wrapper =>
		{
			resumeBtn.SetImage(R.pause_resume);
			return true;
		};
		resumeBtn.touchClick = wrapper =>
		{
			PausePage.instance.Hide();
			GameSound.instance.Play("upgrade_click");
			return true;
		};
	}

	private void InitQuit()
	{
		quitBtn.isTouchAble = true;
		quitBtn.touchDown = w =>
		{
			quitBtn.SetImage(R.pause_quit_down);
			return true;
		};
		quitBtn.touchUp = w =>
		{
			quitBtn.SetImage(R.pause_quit);
			return true;
		};
		quitBtn.touchClick = w =>
		{
			// Time scale goes back to 1 before the first menu is loaded.
			Time.timeScale = 1;
			GameSound.instance.Play("upgrade_click");
			SlideAdCtrl.instance.Hide();
			UIController.LoadToFirstMenu();
			return true;
		};
	}

	private void InitSoundBtn()
	{
		soundBtn.isTouchAble = true;
		// Only a volume of exactly 0 counts as off. Any other volume shows the on image, and a
		// click then sets the volume to 0; a click while off sets it to 1.
		soundBtn.SetImage(AudioListener.volume == 0 ? R.pause_sound_off : R.pause_sound_on);
		soundBtn.touchDown = w => true;

		soundBtn.touchClick = w =>
		{
			if (AudioListener.volume == 0)
			{
				soundBtn.SetImage(R.pause_sound_on);
				AudioListener.volume = 1;
			}
			else
			{
				soundBtn.SetImage(R.pause_sound_off);
				AudioListener.volume = 0;
			}
			GameSound.instance.Play("upgrade_click");
			return true;
		};
	}
}
