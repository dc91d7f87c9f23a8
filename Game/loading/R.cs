using System;

namespace loading
{
	/// <summary>
	/// Static table of sprite keys for the loading screen's tips; each field holds the image name,
	/// the same text as the field name.
	/// </summary>
	public static class R{
	public static String loading_tip_0="loading_tip_0" ;
	public static String loading_tip_1="loading_tip_1" ;
	public static String loading_tip_2="loading_tip_2" ;
	public static String loading_tip_3="loading_tip_3" ;
	public static String loading_tip_4="loading_tip_4" ;
	}
}
