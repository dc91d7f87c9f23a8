// Stand-in for the in-house ad service's full-screen feature ad, not the real one: it shows nothing.
using UnityEngine;

public class GameAdShow : MonoBehaviour
{
    public void Show()
    {
        Debug.Log("GameAdShow: feature ad shown (stand-in)");
    }
}
