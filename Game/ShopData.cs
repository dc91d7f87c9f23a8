/*
 * Tracks discount flags and bonus percentages for eight shop items. The static constructor clears
 * them, loads the saved version from PlayerPrefs, then parses FTAdSetting.cutoff as JSON into
 * RemoteCutoff and applies every positive entry through Discount before taking its version.
 * FinalGet scales IAPData.GetGet by one plus the item's percentage.
 */
using System;
using UnityEngine;
using Lantevan.Transport;
using LitJson;

public static class ShopData
{
	private const int ITEM_COUNT = 8;

	public static int lastDiscountVersion
	{
		get
		{
			return PlayerPrefs.GetInt ("crossx_discount_version", -1);		
		}
		set
		{
			PlayerPrefs.SetInt("crossx_discount_version", value);		
		}
	}

	public static bool[] disCount;
	public static float[] sendPercent;
	public static int disCountVersion = 0;
	
	static	ShopData ()
	{
		disCount = new bool[ITEM_COUNT];
		sendPercent = new float[ITEM_COUNT];
		for (int i = 0; i < ITEM_COUNT; i++)
		{
			disCount [i] = false;
			sendPercent[i] = 0;
		}

		disCountVersion = lastDiscountVersion;
		// Any exception here is swallowed, keeping whatever flags were set before it and the saved
		// version.
		try
		{
			RemoteCutoff remote = JsonMapper.ToObject<RemoteCutoff> (FTAdSetting.cutoff);
			if (remote == null)
			{
				return;
			}

			for (int i = 0; i < remote.disCounts.Length; i++)
			{
				if (remote.disCounts [i] > 0)
				{
					Discount(i, (float)remote.disCounts[i]);
				}
			}
			
			disCountVersion = remote.disCountVersion;
		}
		catch(Exception) {	}
	}
	//idx-0~7
	//percent-0.1~0.5
	public static void Discount(int idx,float percent)
	{
		if (idx < 0 || idx > 7)
			return;
		disCount[idx] = true;
		sendPercent [idx] = percent;
	}
	//最终获得资源量
	public static int FinalGet(int index)
	{
		// Example: 100 with percentage 0.2 gives 120; the int cast drops any fraction.
		float finalAmount = IAPData.GetGet (index) * (1 + sendPercent [index]);
		return ((int)finalAmount);
	}
	public static string GetName(int index)
	{
		if (index < 3 || index == 6)
		{
			return "coins";
		}
		if (index >= 3 && index < 6 || index == 7)
		{
			return "glories";		
		}
		return string.Empty;
	}
}
