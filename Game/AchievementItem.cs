/*
 * Draws one row of the achievements list for the achievement at index: its title, a progress bar
 * with one segment per step, and a reward button. Awake wires the row click to select it in
 * achievementMenu and the button click to claim the current reward, then builds the bar.
 * UpdateState sets the button, title colour and reward display from the achievement's state.
 * Claiming pays coins and glory, advances the goal with NextGoal, and refreshes the row, the
 * menu's detail panel and the bar. index and achievementMenu must be set before Awake, since Awake
 * reads achievements[index].
 */
using UnityEngine;

public class AchievementItem : MonoBehaviour {
	
	private Sprite rewardIcon;
	private TextSprite rewardValue;
	private Sprite button;
	private Sprite _title;
	private Sprite _item;
	
	private Achievement _achievement;
	
	public AchievementTouchEventDelegate achievementMenu;
	public int index;
	
	private Sprite[] _process;
	
	private void Awake()
	{
		_item = GetComponent(typeof(Sprite)) as Sprite;
		_item.touchDown = delegate(TouchWrapper w) {
			return false;
		};
		_item.touchClick = OnClick;
		_item.isTouchAble = true;
		
		rewardIcon = transform.Find("Gold/Icon").GetComponent<Sprite>();
		rewardValue = transform.Find("Gold/Value").GetComponent<TextSprite>();
		button = transform.Find("Button").GetComponent<Sprite>();
		_title = transform.Find("Title").GetComponent<Sprite>();

		_achievement = AchievementData.achievements[index];

		button.touchDown = delegate(TouchWrapper w) {
			return true;
		};
		
		button.touchClick = delegate(TouchWrapper w) {
			// Both reward amounts are read from the current step here, before NextGoal moves to
			// the next step.
			DataAnalysis.FinishAchievement(index, _achievement.currentStep);
			Profile.gold += _achievement.currentCoinRewards;
			Profile.meritorious += _achievement.currentGloryRewards;
			// Read before NextGoal, so the animation follows the reward type just paid out.
			bool paidCoins = _achievement.currentCoinRewards > 0;
			_achievement.NextGoal();
			UpdateState();
			achievementMenu.UpdateAttribute(index);
			if(paidCoins)
			{
				achievementMenu.coinAnim.ShowAt(button.transform.position.x, button.transform.position.y);
			}
			else
			{
				achievementMenu.gloryAnim.ShowAt(button.transform.position.x, button.transform.position.y);
			}
			
			UpdateProcessInfo(_achievement);
			
			UISound.instance.Play("getCoins");
			return true;
		};
		
		_title.SetImage(_achievement.titleId);
		
		// Moves the title right by half of 0.75 times its width from x = -190; for example, a
		// width of 200 places its centre at -115.
		_title.localPosition = new Vector2(-190 + _title.LocalSize.x * 0.75f / 2f, 0);
		
		// init process
		InitProcess(_achievement);
	}
	
	/// <summary>
	/// Each segment is scaled 3/count wide. It sits at x = i*78*3/count - 205 + 117/count, where
	/// the first term uses integer division. With count 3 that gives -166, -88 and -10; with count
	/// 4 it gives -175.75, -117.75, -58.75 and -0.75. Segments before currentStep use the done
	/// image.
	/// </summary>
	private void InitProcess(Achievement ac)
	{
		int count = ac.steps.Length;
		int current = ac.currentStep;
		_process = new Sprite[count];
		
		for (int i = 0; i < count; i++) {
			_process [i] = Sprite.CreateSprite(i < current ? achievement.R.achievement_process_done : achievement.R.achievement_process_empty);
			_process[i].transform.parent = transform;
			_process[i].transform.localPosition = new Vector3(0, 0, -1f);
			_process[i].transform.localScale = new Vector3(3f / count, 1, 1);
			_process[i].localPosition = new Vector2(i * 78 * 3 / count - 205 + 117f / count, -40f);
		}
	}
	
	/// <summary>
	/// Reuses the segments built by InitProcess, so steps.Length must not change after Awake.
	/// </summary>
	private void UpdateProcessInfo(Achievement ac)
	{
		int count = ac.steps.Length;
		int current = ac.currentStep;
		for (int i = 0; i < count; i++) {
			_process[i].SetImage(i < current ? achievement.R.achievement_process_done : achievement.R.achievement_process_empty);
		}
	}
	
	[ContextMenu("print")]
	private void DebugPrint()
	{
		Debug.Log(_achievement.isCurrentGoalFinished);
	}
	
	/// <summary>
	/// When everything is finished, it shows the complete image at half scale, disables the button,
	/// hides the reward and colours the title 255,181,37. The early return skips the reward display
	/// below. Otherwise a finished current goal makes the button claimable with a blue title, and
	/// an unfinished one shows the locked image with a grey title.
	/// </summary>
	public void UpdateState()
	{
		if(_achievement.isAllFinished)
		{
			button.SetImage(achievement.R.achievement_complete);
			button.GetComponent<RectMesh>().ScaleFactor = new Vector2(0.5f, 0.5f);
			button.isTouchAble = false;
			rewardIcon.gameObject.active = false;
			rewardValue.gameObject.active = false;
			_title.color = new Color(255f/255,181f/255,37f/255);
			
			return;
		}
		if(_achievement.isCurrentGoalFinished)
		{
			button.SetImage(achievement.R.achievement_button);
			button.isTouchAble = true;
			_title.color = new Color(0f/255, 186f/255, 255f/255);
		}
		else
		{
			button.SetImage(achievement.R.achievement_button_lock);
			button.isTouchAble = false;
			_title.color = new Color(130f/255, 130f/255, 130f/255);
		}
		
		rewardIcon.gameObject.SetActive(true);
		rewardValue.gameObject.SetActive(true);
		
		// Shows the coin reward whenever it is above zero; otherwise it shows the glory reward
		// with the blue digit font.
		if(_achievement.currentCoinRewards > 0)
		{
			rewardIcon.SetImage(menu.R.common_gold_icon);
			rewardValue.prefix = "num_golden";
			rewardValue.Text = _achievement.currentCoinRewards+"";
		}
		else
		{
			rewardIcon.SetImage(menu.R.common_meritorious_icon);
			rewardValue.prefix = "num_blue";
			rewardValue.Text = _achievement.currentGloryRewards+"";
		}
	}
	
	/// <summary>
	/// Tapping the row body, outside the button, selects this achievement in the menu's detail
	/// panel.
	/// </summary>
	private bool OnClick(TouchWrapper wrapper)
	{
		achievementMenu.SelectItem(index);
		UISound.instance.Play("upgrade_click");
		return true;
	}
}
