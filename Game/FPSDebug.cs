/*
 * Counts frames over fixed intervals and shows the resulting frame rate as a label in the top-left
 * corner.
 */
using UnityEngine;

public class FPSDebug : MonoBehaviour
{
    public float updateInterval = 0.5f;

    private float accum = 0;
    private int frames = 0;
    private float timeleft;
    private float fps = 0;

    void Start()
    {
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        frames++;

        // Interval ended - update fps and start new interval
        if (timeleft <= 0.0)
        {
            // This divides by the nominal interval, not the time that actually elapsed: 28 frames
            // in a 0.5 s interval shows 56.
            fps = frames / updateInterval;

            frames = 0;
            // Adding instead of resetting carries any overshoot into the next interval.
            timeleft += updateInterval;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(0, 0, 50, 50), fps + string.Empty);
    }
}
