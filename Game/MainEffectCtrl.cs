/*
 * Loops two background effects with random timing. One is thunder bursts, which light a random
 * subset of four bolt objects along with a reflection. The other is a light toggled on and off.
 * `Reset` restarts both loops from a cleared state.
 */
using UnityEngine;
using System.Collections;

public class MainEffectCtrl : MonoBehaviour {

    private GameObject[] _thunders;

    public GameObject thunderRefl;
    public GameObject lightEff;

    void Awake()
    {
        // Expects children named Thunder0 to Thunder3.
        _thunders = new GameObject[4];
        for (int i = 0; i < _thunders.Length; ++i)
        {
            _thunders[i] = transform.Find("Thunder" + i).gameObject;
        }
    }

    void Start()
    {
        Reset();
    }

    public  void Reset()
    {
        // Stops running loops before restarting them, so calling `Reset` more than once does not
        // stack coroutines.
        StopAllCoroutines();
        DeactiveThunder();
        DeactiveLight();
        StartCoroutine(ThunderCoroutine());
        StartCoroutine(LightCoroutine());
    }

    public void ActiveThunder()
    {
        thunderRefl.SetActiveRecursively(true);
        for (int i = 0; i < _thunders.Length; ++i)
        {
            // Each bolt independently has a 50% chance of showing in a given flash.
            _thunders[i].active = Random.value < 0.5 ? true : false;
        }
    }

    public void DeactiveThunder()
    {
        thunderRefl.SetActiveRecursively(false);
        for (int i = 0; i < _thunders.Length; ++i)
        {
            _thunders[i].active = false;
        }
    }

    public void ActiveLight()
    {
        lightEff.SetActiveRecursively(true);
    }

    public void DeactiveLight()
    {
        lightEff.SetActiveRecursively(false);
    }

    IEnumerator ThunderCoroutine()
    {
        while (true)
        {
            // The integer `Random.Range` excludes its maximum, so a burst has 1 to 5 flashes, each
            // 0.1 s on and 0.1 s off.
            int flashCount = Random.Range(1, 6);
            while (flashCount > 0)
            {
                ActiveThunder();
                yield return new WaitForSeconds(0.1f);
                DeactiveThunder();
                --flashCount;
                yield return new WaitForSeconds(0.1f);
            }
            // Integer overload again, so the pause between bursts is 1 to 4 whole seconds.
            yield return new WaitForSeconds(Random.Range(1, 5));
        }
    }

    IEnumerator LightCoroutine()
    {
        while (true)
        {
            ActiveLight();
            // On and off periods are each 2 to 4 whole seconds.
            yield return new WaitForSeconds(Random.Range(2, 5));
            DeactiveLight();
            yield return new WaitForSeconds(Random.Range(2, 5));
        }
    }

    void Update()
    {

    }
}
