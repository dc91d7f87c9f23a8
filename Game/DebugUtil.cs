/*
 * Sends log messages to Unity's console through one static method.
 */
using UnityEngine;

public static class DebugUtil
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
