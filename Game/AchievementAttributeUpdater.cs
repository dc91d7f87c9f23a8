/*
 * Fills the achievement detail panel for one achievement, chosen by index in
 * AchievementData.achievements. Refresh sets the title and description images and shows either the
 * completion mark or a progress text. It then lets an index-specific branch place the goal number
 * and pick which condition badges to show. SetConditions stacks the chosen badges downward inside
 * the condition container. Awake must run before Refresh, because Refresh uses the _title sprite
 * that Awake looks up.
 */
using System;
using UnityEngine;

public class AchievementAttributeUpdater : MonoBehaviour {
	
	public Sprite achievementContent;
	public TextSprite goalValue;
	public TextSprite process;
	public Sprite complete;
	public GameObject condition;
	private Sprite _title;
	private Achievement _achievement;
	
	/// <summary>
	/// SetConditions uses slots 0 (endless), 3 (onrun), 1 (noweapon) and 2 (scene, with an "Index"
	/// child), so the array needs at least four entries.
	/// </summary>
	public Sprite[] conditions;
	
	private void Awake()
	{
		_title = transform.Find("Title").GetComponent<Sprite>();
	}
	
	/// <summary>
	/// idx must be a valid index into AchievementData.achievements. For an index above 10,
	/// goalValue and the condition container keep whatever the previous call left.
	/// </summary>
	public void Refresh(int idx){
		_achievement = AchievementData.achievements[idx];
		achievementContent.SetImage(_achievement.desId);
		achievementContent.SetLocalLM(-120, 70f);

		// Hides every badge first, because SetConditions only re-enables the ones it needs and
		// would otherwise leave a previous achievement's badges on screen.
		for (int i = 0; i < conditions.Length; i++) {
			conditions[i].gameObject.SetActive(false);
		}
		
		_title.SetImage(_achievement.titleId);
		
		if(_achievement.isAllFinished)
		{
			complete.gameObject.SetActive(true);
			process.gameObject.SetActive(false);
		}
		else
		{
			complete.gameObject.SetActive(false);
			process.gameObject.SetActive(true);
			// Joins the two numbers with the literal character c; for example, currentValue 300
			// and currentGoal 1000 give "300c1000".
			process.Text = _achievement.currentValue.ToString() + "c" + _achievement.currentGoal.ToString();
		}
		// Indices 0 and 1 differ only in the noweapon badge, and 5 and 6 share one layout. For 9
		// and 10 the goal number is hidden, and SetConditions with its defaults hides the
		// condition container.
		if (idx == 0) {
			SetContentToDriveMeters(_achievement.currentGoal);
			SetConditions(true, true, false, _achievement.sceneLimit);
		} else if (idx == 1) {
			SetContentToDriveMeters(_achievement.currentGoal);
			SetConditions(true, true, true, _achievement.sceneLimit);
		} else if (idx == 2) {
			SetContentToDriveMetersTotal(_achievement.currentGoal);
			SetConditions(false, false, false, -1);
		} else if (idx == 3) {
			SetContentToKillZombiesTotal(_achievement.currentGoal);
			SetConditions(false, false, false, -1);
		} else if (idx == 4) {
			SetContentToFinishedMissions(_achievement.currentGoal);
			SetConditions(false, false, false, -1);
		} else if (idx == 5) {
			SetContentToGainGolds(_achievement.currentGoal);
			SetConditions(false, false, false, -1);
		} else if (idx == 6) {
			SetContentToGainGolds(_achievement.currentGoal);
			SetConditions(false, false, false, -1);
		} else if (idx == 7) {
			SetContentToBuyCars(_achievement.currentGoal);
			SetConditions(false, false, false, -1);
		} else if (idx == 8) {
			SetContentToGetGuns(_achievement.currentGoal);
			SetConditions(false, false, false, -1);
		} else if (idx == 9) {
			DisableGoalValue();
			SetConditions();
		} else if (idx == 10) {
			DisableGoalValue();
			SetConditions();
		}
	}
	
	/// <summary>
	/// Each SetContentTo method shows goalValue, moves it to an offset that suits that
	/// achievement's description image, and writes the number.
	/// </summary>
	private void SetContentToDriveMeters(int value)
	{
		goalValue.gameObject.active = true;
		goalValue.localPosition = new Vector2(-19f, 0f);
		goalValue.Text = value.ToString();
	}
	
	private void SetContentToDriveMetersTotal(int value)
	{
		goalValue.gameObject.active = true;
		goalValue.localPosition = new Vector2(-19f, 23f);
		goalValue.Text = value.ToString();
	}
	
	public void SetContentToKillZombiesTotal(int value)
	{
		goalValue.gameObject.active = true;
		goalValue.localPosition = new Vector2(-39f, 21f);
		goalValue.Text = value.ToString();
	}
	
	private void SetContentToFinishedMissions(int value)
	{
		goalValue.gameObject.active = true;
		goalValue.localPosition = new Vector2(40f, 21f);
		goalValue.Text = value.ToString();
	}
	
	private void SetContentToGainGolds(int value)
	{
		goalValue.gameObject.active = true;
		goalValue.localPosition = new Vector2(-18f, 21f);
		goalValue.Text = value.ToString();
	}
	
	private void SetContentToBuyCars(int value)
	{
		goalValue.gameObject.SetActive(true);
		goalValue.localPosition = new Vector2(-10f, 0f);
		goalValue.Text = value.ToString();
	}
	
	public void SetContentToGetGuns(int value)
	{
		goalValue.gameObject.SetActive(true);
		goalValue.localPosition = new Vector2(-33f, 21f);
		goalValue.Text = value.ToString();
	}
	
	private void DisableGoalValue()
	{
		goalValue.gameObject.active = false;
	}
	
	/// <summary>
	/// Badges stack from y = -30 down in steps of 35. For example, endless and onrun true, noweapon
	/// false and scene 2 put badge 0 at -30 and badge 3 at -65, hide badge 1, and put badge 2 at
	/// -100 showing "3". If all three flags are false, the container is hidden and scene is
	/// ignored.
	/// </summary>
	private void SetConditions(bool endless = false, bool onrun = false, bool noweapon = false, int scene = -1)
	{
		if(!endless && !onrun && !noweapon)
		{
			condition.SetActive(false);
		}
		else
		{
			condition.SetActive(true);
			conditions[0].gameObject.active = endless;
			float y = -30;
			if (endless) {
				conditions[0].SetLocalLM(-80, y);
				y -= 35;
			}
			
			conditions[3].gameObject.active = onrun;
			if (onrun) {
				conditions[3].SetLocalLM(-80, y);
				y -= 35;
			}
			
			conditions[1].gameObject.active = noweapon;
			if (noweapon) {
				conditions[1].SetLocalLM(-80, y);
				y -= 35;
			}
			
			// The recursive call also activates the Index child whose text is set below.
			conditions[2].gameObject.SetActiveRecursively(scene >= 0);
			if (scene >= 0) {
				conditions[2].SetLocalLM(-80, y);
				y -= 35;
				
				// Adds one to scene, which starts at zero, so scene 0 is shown as "1".
				conditions[2].transform.FindChild("Index").GetComponent<TextSprite>().Text = (scene + 1).ToString();
			}
		}
	}
}
