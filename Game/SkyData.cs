/*
 * Sky prefab paths and loaders; LoadCurrentSceneSky picks the sky matching Global.SceneIndex.
 */
using System;
using UnityEngine;
using LitJson;

public static class SkyData
{
	public const string Sky1_PREFIX_PATH = "Prefabs/Environment/Sky/Sky1";
	public const string SKY2_PREFIX_PATH = "Prefabs/Environment/Sky/Sky2";
	public const string SKY3_PREFIX_PATH = "Prefabs/Environment/Sky/Sky3";

	public static GameObject LoadSky1()
	{
		return Global.LoadPrefab(Sky1_PREFIX_PATH);
	}
	
	public static GameObject LoadSky2()
	{
		return Global.LoadPrefab(SKY2_PREFIX_PATH);
	}

	public static GameObject LoadSky3()
	{
		return Global.LoadPrefab(SKY3_PREFIX_PATH);
	}
	
	/// <summary>
	/// Same mapping as the road loader; any SceneIndex other than 0 to 2 loads Sky1.
	/// </summary>
	public static GameObject LoadCurrentSceneSky()
	{
		switch (Global.SceneIndex)
		{
		case 0:
				return LoadSky1();
		case 1:
				return LoadSky2();
		case 2:
            		return LoadSky3();
		default:
				return LoadSky1();
		}
	}
}
