// Stand-in for the in-house ad service's slide-in banner, not the real one: it draws nothing.
using UnityEngine;

public class FTSlideAd : MonoBehaviour
{
    public float scale = 1;
}
