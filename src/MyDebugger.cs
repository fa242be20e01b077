/*
 * Forwards a log message to the engine's Debug.Log.
 */
using UnityEngine;

public class MyDebugger
{
    public static void Log(string msg)
    {
        Debug.Log(msg);
    }
}
