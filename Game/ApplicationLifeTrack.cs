/*
 * Starts the app once and then hands off to the game scene. Awake runs one-time setup guarded by a
 * static flag. Start loads the scene asynchronously while ad settings download, then shows the
 * menu and a full-screen ad. This object and loadingObject persist across the load, so coroutines
 * started here keep running. The pause and quit hooks schedule or clear the reward notification
 * and save data.
 */
using System.Collections;
using Lantevan.Transport;
using UnityEngine;

public class ApplicationLifeTrack : MonoBehaviour 
{
	private const string apsalarKey = "YOUR_APSALAR_KEY";
	private const string apsalarSecret = "YOUR_APSALAR_SECRET";
	private const string admobId = "YOUR_ADMOB_ID";
	private const string flurryKey = "YOUR_FLURRY_KEY";
	public GameObject loadingObject;

	private AsyncOperation async = null;
	private FTAdSettingTransport _adSettingTransport;
	public string sceneName;
	
	public FTGameAdLoader loader;
	private static bool _inited = false;
	void Awake()
	{
		// Because the flag is static, any later instance removes only its own component and skips
		// all setup.
		if(_inited)
		{
			Destroy (this);
			return;
		}
		
		DontDestroyOnLoad(this);
		ApsalarUtil.StartSession(apsalarKey, apsalarSecret);
		
		ThirdPartUtil.InitOfferWall();
		
		AndroidUtil.TrackInit(flurryKey);
		
		InmobiUtil.InitIfFirstUser("YOUR_INMOBI_APP_ID");
		
		_inited = true;
	}
	
	IEnumerator Start () 
	{
		RewardNotification.ClearNotification();
		DontDestroyOnLoad(loadingObject);
		
		loader.StartExcuteLoadDefault();
		
		StartLoadAdSetting();
		
		float startTime = Time.realtimeSinceStartup;
		
		UIController.firstShowPage = UIController.UIState.None;
		MenuBootStrap.hidenFisrt = true;
		async = Application.LoadLevelAsync(sceneName);
		
		
		while(!async.isDone)
			yield return 0;
		
		Debug.Log("game load finish...");
		
		// The 5 s cap counts from before the scene load. A 3 s load leaves at most 2 s for the
		// network, and a load of over 5 s skips this wait entirely.
		while(Time.realtimeSinceStartup - startTime < 5f && (!loader.isDone || (_adSettingTransport != null && !_adSettingTransport.isDone)))
			yield return 0;
		
		Debug.Log("network load finish...");
		
		SingletonMonoBehaviour<MenuBootStrap>.instance.Show();
		
		DataAnalysis.StartGame();
		
		SingletonMonoBehaviour<MenuBootStrap>.instance.ShowFullScreenAd();
		
		DestroyObject(loadingObject);
		
		// This is read only after the wait above, and it falls back to the built-in id when null
		// or empty.
		if(FTAdSetting.admobID!=null && FTAdSetting.admobID.Length>0)
		{
			ThirdPartUtil.initAdmob(FTAdSetting.admobID);
		}
		else
		{
			ThirdPartUtil.initAdmob(admobId);
		}
	}
	
	private void StartLoadAdSetting()
	{
		_adSettingTransport = new FTAdSettingTransport();
		
		StartCoroutine(_adSettingTransport.LoadCoroutine());
	}
	
	private void OnApplicationPause(bool isPause)
	{
		if(isPause)
		{
			RewardNotification.AddNotification();
			Global.SaveAllData();
		}
		else
		{
			RewardNotification.ClearNotification();
		}
	}
	private void OnApplicationQuit()
	{
		ApsalarUtil.EndSession();
		RewardNotification.AddNotification();
	}
}
