/*
 * Holds a static debug switch, on by default, that other game code reads and sets.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class GameDebug : Debugger
{
    private static bool mUseDebug = true;
    public static bool UseDebug{ 
        get { 
            return mUseDebug;
        }
        set {
            mUseDebug = value;
        }
    }
}
