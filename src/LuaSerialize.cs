/*
 * Serializable pair of a key and a string, boolean, number or Unity object.
 */
using UnityEngine;
using System;
using UObject = UnityEngine.Object;

[Serializable]
public class LuaSerialize {
    public string key;
    public string stringValue;
    public bool booleanValue;
    public double numberValue;
    public UObject objectValue;
}
