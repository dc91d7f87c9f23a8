/*
 * Each time the object is enabled, a coroutine flips its vertical scale between 1 and -1 every 0.3
 * seconds, until the object is deactivated.
 */
using UnityEngine;
using System.Collections;

public class SlotEntryAnim : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(Anim());
    }

    IEnumerator Anim()
    {
        float scale = 1;
        while (true)
        {
            transform.localScale = new Vector3(1, scale, 1);
            scale = -scale;
            yield return new WaitForSeconds(0.3f);
        }
    }
}
