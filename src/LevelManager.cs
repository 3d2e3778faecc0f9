using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One level: how many catches it takes to pass it.
/// </summary>
[Serializable]
public class Level
{
    public int MaxlimitOfCatchFishes;
}

/// <summary>
/// The player's levels, one entry a level, first level first.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager _instance;

    public List<Level> _LevelList = new List<Level>();

    void Awake()
    {
        _instance = this;
    }
}
