using UnityEngine;

/// <summary>
/// Holds one shared static float, readTimeDelta, which starts at zero.
/// </summary>
public class TimeUtil {

	public static float  readTimeDelta =0 ;
}
