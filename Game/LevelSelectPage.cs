/*
 * Runs a level select page with three level thumbnails, two unlock buttons and a back button.
 * Awake wires every touch handler once. Show runs each time the page opens and sets each locked
 * level's image, isTouchAble and unlock button from the EndLessData flags. The unlock handlers set
 * those same flags and change the page in place. level0 is never locked. The back button and
 * Escape both leave through UIController.HideLevelSelectPageToEquipMenu.
 */
using UnityEngine;

public class LevelSelectPage : MonoBehaviour 
{
    public Sprite level0;
    public Sprite level1;
    public Sprite level2;

    public Sprite button1;
    public Sprite button2;

    public GameObject button1Press;
    public GameObject button2Press;

    public Sprite backbtn;

    void Awake()
    {
        // Empty touchDown handlers take the press so the matching touchClick can fire.
        level0.touchDown = delegate(TouchWrapper w)
        {
            return true;
        };
        level1.touchDown = delegate(TouchWrapper w)
        {
            return true;
        };
        level2.touchDown = delegate(TouchWrapper w)
        {
            return true;
        };
        level0.touchClick = delegate(TouchWrapper w)
        {
            // Each level thumbnail selects its scene index before loading the game.
            Global.SceneIndex = 0;
            UIController.LoadToGame();
            return true;
        };
        level1.touchClick = delegate(TouchWrapper w)
        {
            Global.SceneIndex = 1;
            UIController.LoadToGame();
            return true;
        };
        level2.touchClick = delegate(TouchWrapper w)
        {
            Global.SceneIndex = 2;
            UIController.LoadToGame();
            return true;
        };

        // The pressed overlay follows the finger through touchDown and touchUp, separately from
        // whether the click can afford the unlock.
        button1.touchDown = delegate(TouchWrapper w)
        {
            button1Press.SetActive(true);
            return true;
        };

        button1.touchUp = delegate(TouchWrapper w)
        {
            button1Press.SetActive(false);
            return true;
        };

        button1.touchClick = delegate(TouchWrapper w)
        {
            // Stage 2 costs 100 glory and stage 3 costs 300. Unlocking sets an EndLessData flag
            // that Show reads back.
            if (Profile.meritorious >= EndLessData.unlockTwoCost)
            {
                // On success the page is updated in place to match what Show draws for an unlocked
                // level 1, so it does not need to be shown again.
                button1.gameObject.SetActive(false);
                level1.SetImage(menu.R.level_select_1);
                level1.isTouchAble = true;
                // Glory is deducted only after the check passes. The check uses >=, so a balance
                // equal to the cost unlocks the level and leaves 0.
                Profile.meritorious -= EndLessData.unlockTwoCost;
                EndLessData.isSceneTwoUnlocked = true;
            }
            else
            {
                // A shortage changes nothing on the page; the dialog is the only feedback.
                ConfirmDialogCtrl.instance.ShowNoEnoughGlory();
            }
            return true;
        };

        button2.touchDown = delegate(TouchWrapper w)
        {
            button2Press.SetActive(true);
            return true;
        };

        button2.touchUp = delegate(TouchWrapper w)
        {
            button2Press.SetActive(false);
            return true;
        };

        button2.touchClick = delegate(TouchWrapper w)
        {
            // Works the same way as button1, but with its own cost and flag. This button does not
            // check the level 1 flag, so either level can be unlocked first.
            if (Profile.meritorious >= EndLessData.unlockThreeCost)
            {
                button2.gameObject.SetActive(false);
                level2.SetImage(menu.R.level_select_2);
                level2.isTouchAble = true;
                Profile.meritorious -= EndLessData.unlockThreeCost;
                EndLessData.isSceneThreeUnlocked = true;
            }
            else
            {
                ConfirmDialogCtrl.instance.ShowNoEnoughGlory();
            }
            return true;
        };

        backbtn.touchDown = delegate(TouchWrapper w)
        {
            // Press and release swap the back button between its pressed and normal images.
            backbtn.SetImage(achievement.R.achievement_back_press);
            return true;
        };

        backbtn.touchUp = delegate(TouchWrapper w)
        {
            backbtn.SetImage(achievement.R.achievement_back);
            return true;
        };

        backbtn.touchClick = delegate(TouchWrapper w)
        {
            // This is the same call that Escape makes in Update, so both ways out behave alike.
            UIController.HideLevelSelectPageToEquipMenu();
            return true;
        };
    }

    public void Show()
    {
        // z = -10 puts the page in front of the menu behind it.
        this.transform.localPosition = new Vector3(0, 0, -10);
        this.gameObject.SetActiveRecursively(true);
        // Clears the overlays so a reopened page never starts with a pressed overlay showing.
        button1Press.SetActive(false);
        button2Press.SetActive(false);
        // Lock state is rebuilt from the EndLessData flags on every Show.
        if (EndLessData.isSceneTwoUnlocked)
        {
            level1.SetImage(menu.R.level_select_1);
            level1.isTouchAble = true;
            button1.gameObject.SetActive(false);
        }
        else
        {
            level1.SetImage(menu.R.level_select_lock_1);
            level1.isTouchAble = false;
            button1.gameObject.SetActive(true);
        }
        if (EndLessData.isSceneThreeUnlocked)
        {
            level2.SetImage(menu.R.level_select_2);
            level2.isTouchAble = true;
            button2.gameObject.SetActive(false);
        }
        else
        {
            level2.SetImage(menu.R.level_select_lock_2);
            level2.isTouchAble = false;
            button2.gameObject.SetActive(true);
        }
    }

    public void Hide()
    {
        // Only deactivates the page; the unlock flags and spent glory stay in EndLessData and
        // Profile.
        this.gameObject.SetActiveRecursively(false);
    }

	/// <summary>
	/// The Escape key, which is the Android back button, acts like the back button.
	/// </summary>
	void Update () 
    {
        // GetKeyUp is true only in the frame the key is released, so one press leaves the page
        // once.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            UIController.HideLevelSelectPageToEquipMenu();
        }
    }
}
