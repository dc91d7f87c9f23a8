/*
 * Replays this object's Animation repeatedly, at random intervals, for as long as the object is
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class FlashStar : MonoBehaviour {

    void OnEnable()
    {
        StopAllCoroutines();
        StartCoroutine(FlashCoroutine());
    }
    IEnumerator FlashCoroutine()
    {
        while (true)
        {
            animation.Play();
            // The integer Random.Range excludes its maximum, so each wait is 2, 3 or 4 seconds.
            yield return new WaitForSeconds(Random.Range(2, 5));
        }
    }
}
