// Stand-in for the in-house ad service's feed loader, not the real one: there is nothing to load.
using UnityEngine;

public class FTGameAdLoader : MonoBehaviour
{
    bool _isDone;

    public bool isDone
    {
        get { return _isDone; }
    }

    public void StartExcuteLoadDefault()
    {
        Debug.Log("FTGameAdLoader: load started (stand-in feed, nothing to load)");
        _isDone = true;
    }
}
