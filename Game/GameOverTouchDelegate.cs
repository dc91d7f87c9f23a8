/*
 * Sets up touch handlers for the game-over buttons. The quit button is wired once in Start and
 * returns to the first menu. The next button's image and handlers are chosen in OnShow, based on
 * the end type.
 */
using UnityEngine;
using Lantevan.Base;
using game;

public class GameOverTouchDelegate : MonoBehaviour
{
	public Sprite quitBtn;
	public Sprite nextBtn;
	public Sprite mainBg;

	// Use this for initialization
	private void Start()
	{
		mainBg.touchDown = w => true;

		InitQuitBtn();
	}

	private void InitQuitBtn()
	{
		quitBtn.isTouchAble = true;
		quitBtn.touchDown = wrapper =>
		{
			quitBtn.SetImage(R.gameover_quit_down);
			return true;
		};
		quitBtn.touchUp = wrapper =>
		{
			quitBtn.SetImage(R.gameover_quit);
			return true;
		};
		quitBtn.touchClick = wrapper =>
		{
			GameSound.instance.Play("upgrade_click");
			SlideAdCtrl.instance.Hide();
			UIController.LoadToFirstMenu();
			return true;
		};
	}

	/// <summary>
	/// A completed mission shows the next images, while a failed mission or endless mode shows the
	/// retry images; both click handlers go to the equip menu. In any other case nextBtn stays
	/// touchable but keeps its earlier image and handlers.
	/// </summary>
	private void OnShow(GameEndType type)
	{
		nextBtn.isTouchAble = true;
		if (type == GameEndType.MissionComplete)
		{
			nextBtn.SetImage(R.gameover_next);
			nextBtn.touchDown = wrapper =>
			{
				nextBtn.SetImage(R.gameover_next_down);
				return true;
			};
			nextBtn.touchUp = wrapper =>
			{
				nextBtn.SetImage(R.gameover_next);
				return true;
			};
			nextBtn.touchClick = wrapper =>
			{
				GameSound.instance.Play("upgrade_click");
				SlideAdCtrl.instance.Hide();
				UIController.LoadToEquipmenuFromGame();
				return true;
			};
		}
		else if (type == GameEndType.MissionFailed || Global.gameMode == GameMode.ENDLESS)
		{
			nextBtn.SetImage(R.gameover_retry);
			nextBtn.touchDown = wrapper =>
			{
				nextBtn.SetImage(R.gameover_retry_down);
				return true;
			};
			nextBtn.touchUp = wrapper =>
			{
				nextBtn.SetImage(R.gameover_retry);
				return true;
			};
			nextBtn.touchClick = wrapper =>
			{
				GameSound.instance.Play("upgrade_click");
				SlideAdCtrl.instance.Hide();
				UIController.LoadToEquipmenuFromGame();
				return true;
			};
		}
	}
}
