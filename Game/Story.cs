/*
 * Full-screen story card that prints a mission's story or the ending text and pauses the game
 * until the skip sprite is clicked. Awake uses the game mode, mission index and TutorialCache to
 * decide whether a story is due and which one, and deactivates the object when none is. Start
 * prints the chosen story and pauses. ShowEndStory reuses the object for the ending: it fades a
 * black overlay in before printing, and its skip handler opens the game-over page. Both skip
 * handlers end printing, unpause and destroy the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story : SingletonMonoBehaviour<Story>
{
    public PrintText print;
    public Sprite skip;

    /// <summary>
    /// Values 0, 1 and 2 pick the stories for missions 0, 30 and 60; -1 marks the ending.
    /// </summary>
    private int _idx;
    private RGBARectangle _self;

    private readonly string _story1 = "joe and michelle finally arrived at the  edge of salan desert after fierce       gunfights and a very long journey.they     cheer and drive faster to their         destination,but what awaits them are......";
    private readonly string _story2 = "the doom coast...zombies are growing stronger,virus z must has mutated.is the doomsday coming?";
    private readonly string _storyend = "michelle and joe finally get to the       settlement.they are warmly welcomed andtreated as family members there,as if   they were back at the hometown connor.   hope such a beautiful time will last      forever....";

    void Awake()
    {
        // The handlers are set before the mode checks, so they are in place even when no story is
        // shown.
        _self = SingletonMonoBehaviour<Story>.instance.GetComponent<RGBARectangle>();
        _self.touchDown = delegate(TouchWrapper w) { return true; };
        skip.touchDown = delegate(TouchWrapper w) { return true; };

        if (Global.gameMode == GameMode.ENDLESS)
        {
            gameObject.SetActive(false);
            return;
        }

        // Each mission story plays only while its TutorialCache step is not done.
        if (MissionData.CurrentMissionIndex == 0 && !TutorialCache.isDone(TutorialCache.Step.Story0))
        {
            _idx = 0;
        }
        else if (MissionData.CurrentMissionIndex == 30 && !TutorialCache.isDone(TutorialCache.Step.Story1))
        {
            _idx = 1;
        }
        else if (MissionData.CurrentMissionIndex == 60 && !TutorialCache.isDone(TutorialCache.Step.Story2))
        {
            _idx = 2;
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }


        // Marking the step done stops this story from showing again, and only story 0 also calls
        // CheckTalkAtScene0.
        skip.touchClick = delegate(TouchWrapper w)
            {
                print.End();
                // Destroy takes effect at the end of the frame, so the lines after it still run.
                Destroy(gameObject);
                Global.isPaused = false;

                if (_idx == 0)
                {
                    TutorialCache.Done(TutorialCache.Step.Story0);
                    TutorialCache.CheckTalkAtScene0();
                }
                else if (_idx == 1)
                {
                    TutorialCache.Done(TutorialCache.Step.Story1);
                }
                else
                {
                    TutorialCache.Done(TutorialCache.Step.Story2);
                }

                return true; 
            };
    }

    public void ShowEndStory()
    {
        // Start first runs on this activation; -1 names no mission story, so it prints none.
        _idx = -1;
        gameObject.SetActive(true);

        Global.isPaused = true;
        // The skip handler below restores both the pause flag and ZombieGUI.
        ZombieGUI.enable = false;
        StartCoroutine(FadeIn());

        // This replaces the mission skip handler set in Awake with one that opens the game-over
        // page.
        skip.touchClick = delegate(TouchWrapper w)
                {
                    print.End();
                    SingletonMonoBehaviour<GameOverPage>.instance.Show(GameEndType.MissionComplete);
                    Global.isPaused = false;
                    ZombieGUI.enable = true;
                    Destroy(gameObject);

                    return true;
                };
    }

    IEnumerator FadeIn()
    {
        float alpha = 0.0f;
        _self.color = new Color(0f, 0f, 0f, alpha);

        // Real time is used instead of Time.deltaTime, so the fade does not depend on
        // Time.timeScale.
        float lastTime = Time.realtimeSinceStartup;

        while (alpha < 1)
        {
            // At 0.5 per second the overlay is opaque after about two seconds, and the last step
            // may overshoot 1.
            alpha += (Time.realtimeSinceStartup - lastTime) * 0.5f;
            lastTime = Time.realtimeSinceStartup;
            _self.color = new Color(0f, 0f, 0f, alpha);
            yield return 0;
        }

        // The ending text prints only after the fade completes.
        print.Print(_storyend);
    }

    void Start()
    {
        // Index 0 calls Print with no text argument, and -1 prints nothing here because FadeIn
        // prints the ending.
        if (_idx == 0)
        {
            print.Print();
        }
        else if (_idx == 1)
        {
            print.Print(_story1);
        }
        else if (_idx == 2)
        {
            print.Print(_story2);
        }

        Global.isPaused = true;
    }
}
