/*
 * Keeps one persistent holder of fish weight records. The first instance to wake becomes
 * _instance, survives scene loads and fills its first five records from PlayerPrefs. Awake does
 * nothing on any later instance.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class FishWeightHandler : MonoBehaviour
{
    public static FishWeightHandler _instance = null;

    [Serializable]
    public class FishWeight
    {
        public string CurrentFish;
        public int[] _FishWeight;

        public static FishWeight _instance;

        private void Start()
        {
            _instance = this;
        }
    }

    public List<FishWeight> _Fishes;

    private static bool created = false;

    void Awake()
    {
        if (!created)
        {
            _instance = this;

            DontDestroyOnLoad(this.gameObject);
            created = true;

            // Needs at least five entries in _Fishes; weights are read under CurrentFishWeight
            // plus the fish name plus the index, e.g. CurrentFishWeightBass2.
            for (int i = 0; i < 5; i++)
            {
                _Fishes[i].CurrentFish = PlayerPrefs.GetString("CurrentFish" + i);

                for (int k = 0; k < _Fishes[i]._FishWeight.Length; k++)
                {
                    _Fishes[i]._FishWeight[k] = PlayerPrefs.GetInt("CurrentFishWeight" + _Fishes[i].CurrentFish + k);
                }
            }
        }
    }


    public void LoadScene()
    {

    }
}
