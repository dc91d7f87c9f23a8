/*
 * Runs the loading scene: it shows a random tip, marks the current mission and the next gift
 * mission on a map, and loads the scene named in sceneName asynchronously while filling a progress
 * bar. LoadTo sets that name and opens the loading scene. The object survives the scene change.
 * For any target other than "game" it is destroyed as soon as loading ends; for "game" it waits
 * for a tap, then destroys itself and starts the game through GameBootStrap.
 */
using UnityEngine;
using System.Collections;

public class Loading : SingletonMonoBehaviour<Loading>
{
	private bool needbreak = false;
	private bool loadingFinished = false;

	public Sprite touchToContinue;
	public Sprite tip;
	public Sprite selfPosition;
	public Sprite rewardPoint;
	public Sprite loadingBar;

	AsyncOperation async;


	string[] tipResId = {
		loading.R.loading_tip_0, 
		loading.R.loading_tip_1, 
		loading.R.loading_tip_2, 
		loading.R.loading_tip_3, 
		loading.R.loading_tip_4
	};

	static string sceneName = "menu";

	void Awake ()
	{ 
		DebugUtil.Log ("Awake Load");
		touchToContinue.gameObject.active = false;
		GetComponent<Sprite> ().touchDown = (TouchWrapper w) => 
		{
			return true;
		};
		int giftMission = GetRecentGift();
		if(giftMission<0)
		{
			rewardPoint.gameObject.SetActive(false);	
		}
		else
		{
			rewardPoint.gameObject.SetActive(true);		
			rewardPoint.localPosition=new Vector2(LoadingMapXY.xy[giftMission-1][0]-427,LoadingMapXY.xy[giftMission-1][1]-240);
		}
		Global.isFirstUser=false;
		Resources.UnloadUnusedAssets();
	}
	int GetRecentGift()
	{
		// Picks the smallest gift mission above the current mission index, or -1 if there is none;
		// with gifts 3, 8, 5 and current mission 4 it returns 5.
		var gifts=GunNumbericPlaning.sendMission;
		int result=-1;
		for(int i=0;i<gifts.Length;i++)
		{
			if(gifts[i]>MissionData.CurrentMissionIndex)
			{
				if(result<0)
				{
					result=gifts[i];
				}
				else if(result>gifts[i])
				{
					result=gifts[i];
				}
			}
		}
		return result;
	}
	IEnumerator Start()
	{
		DebugUtil.Log ("Start Load");
		needbreak = false;
		loadingFinished = false;
		tip.SetImage (randomTip);
		InitSelfPosition ();
		DontDestroyOnLoad (gameObject);
		async = Application.LoadLevelAsync (sceneName);
		float process = 0;
		while (!async.isDone) {
			// Until the real progress passes 0.1, the bar creeps up by 0.1 per second and stops at
			// 0.1, so it still moves during the first stall.
			if (async.progress < 0.1f) {
				if (process < 0.1f) {

					loadingBar.Part = new Rect (0, 0, process, 1);
					process += Time.deltaTime * 0.1f;
				}
			} else {
				loadingBar.Part = new Rect (0, 0, async.progress, 1);
			}
			yield return 0;
		}
		loadingBar.Part = new Rect (0, 0, 1, 1);
		LoadFinished ();
		if (sceneName != "game") {
			needbreak = true;
		
			Destroy (gameObject);
		}
		while (!needbreak) {
			yield return 0;
		}
	}
	string randomTip {
		get {
			int i = Random.Range (0, tipResId.Length);
			return tipResId [i];
		}
	}

	void InitSelfPosition ()
	{
		selfPosition.position = new Vector2 (LoadingMapXY.xy [MissionData.CurrentMissionIndex] [0] - 427, LoadingMapXY.xy [MissionData.CurrentMissionIndex] [1] - 240);
		selfPosition.GetComponent<AlphaAnim> ().FadeInAndOutLoop (2);
	}

	void LoadFinished ()
	{
		touchToContinue.gameObject.active = true;
		loadingFinished = true;
		touchToContinue.GetComponent<AlphaAnim> ().FadeInAndOutLoop (2);
		loadingBar.transform.parent.gameObject.SetActive (false);
	}

	void GO ()
	{
		// needbreak ignores a second tap and also ends the waiting loop in Start.
		if (!needbreak) {
			needbreak = true;
			Destroy (gameObject);
			SingletonMonoBehaviour<GameBootStrap>.instance.Go ();
		}
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0) && loadingFinished) {
			GO ();
		}
	}

	public static void LoadTo (string name)
	{
		sceneName = name;
		Debug.Log ("load to " + name);
		Application.LoadLevel ("loading");

		
		Resources.UnloadUnusedAssets ();
	}
}
