/*
 * Starts up the menu. Awake quits if the configured package name differs from the running one,
 * then shows the menu unless the static hidenFisrt flag keeps it hidden. ShowFullScreenAd picks
 * one of three ad sources at random, weighted by values from FTAdSetting.
 */
using Lantevan.Transport;
using UnityEngine;

public class MenuBootStrap : SingletonMonoBehaviour<MenuBootStrap>
{
    public string packageNameForCheck;

    public GameAdShow featureAd;

    public static bool hidenFisrt = false;

    private void Awake()
    {
        if (packageNameForCheck != PlatformUtil.packageName)
        {
            Application.Quit();
        }
        SingletonMonoBehaviour<MenuBootStrap>.instance.gameObject.SetActive(!hidenFisrt); 
        
        if (!hidenFisrt)
        {
            Show();
        }
    }
    
    public void ShowFullScreenAd()
    {
        // Random.value lies between 0 and 1. With weights 0.2 and 0.3, a roll below 0.2 shows the
        // feature ad, a roll from 0.2 to 0.5 shows Chartboost, and the rest shows AppLovin. If the
        // two weights add past 1, AppLovin is never picked.
        float roll = Random.value;
        if (roll < elsanoAdWeight)
        {
            ShowFeatureAd();
        }
        else if (roll < (elsanoAdWeight + chartboostWeight))
        {
            ChartBoostUtil.Show();
        }
        else
        {
            ApplovinUtil.Show();
        }
    }

    float elsanoAdWeight
    {
        get
        {
            return FTAdSetting.ad_elsano_per;
        }
    }

    float chartboostWeight
    {
        get
        {
            return FTAdSetting.ad_chartboost_per;
        }
    }


    private void ShowFeatureAd()
    {
        // For a first-time user the feature slot shows nothing, and no other source is tried in
        // its place.
        if (Global.isFirstUser)
        {
            return;
        }

        featureAd.GetComponent<GameAdShow>().Show();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        GetComponent<MainTouchEventDelegate>().Show();
    }

    [ContextMenu("PrintCutOffString")]
    void PrintRemoteCutoffString()
    {
        // Serializes a default RemoteCutoff to JSON and logs it, run from the component's context
        // menu.
        RemoteCutoff cutdef = new RemoteCutoff();
        string s = LitJson.JsonMapper.ToJson(cutdef);
        Debug.Log(s);
    }
}
