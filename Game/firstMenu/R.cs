using System;

namespace firstMenu
{
	/// <summary>
	/// Static table of sprite keys for the first menu's offer-wall button; each field holds the image
	/// name, the same text as the field name.
	/// </summary>
	public static class R{
	public static String offerwall_get="offerwall_get" ;
	public static String offerwall_get_disable="offerwall_get_disable" ;
	}
}
