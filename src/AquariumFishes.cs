/*
 * Keeps the names and weights of the fish in two aquariums in PlayerPrefs, five slots each. Awake
 * publishes the shared instance and refills both pairs of lists from storage. SetString1 and
 * SetString2 each write one aquarium's lists back, so edits to the lists reach storage only
 * through them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The fish kept in the two aquariums: five slots each, a name and a weight per slot, saved in
/// PlayerPrefs under "AquariumFishes1" + slot (and + "Weight"), the same with 2.
/// </summary>
public class AquariumFishes : MonoBehaviour
{
    public static AquariumFishes _instance;

    public List<string> _FishesinAquariyum1 = new List<string>();
    public List<string> _FishesinAquariyum2 = new List<string>();
    public List<int> _WeightOfFishesinAquariyum1 = new List<int>();
    public List<int> _WeightOfFishesinAquariyum2 = new List<int>();

    const int SlotCount = 5;

    void Awake()
    {
        _instance = this;
        Load("AquariumFishes1", _FishesinAquariyum1, _WeightOfFishesinAquariyum1);
        Load("AquariumFishes2", _FishesinAquariyum2, _WeightOfFishesinAquariyum2);
    }

    public void SetString1()
    {
        Save("AquariumFishes1", _FishesinAquariyum1, _WeightOfFishesinAquariyum1);
    }

    public void SetString2()
    {
        Save("AquariumFishes2", _FishesinAquariyum2, _WeightOfFishesinAquariyum2);
    }

    void Load(string pKey, List<string> pNames, List<int> pWeights)
    {
        // Clearing first keeps each list at exactly five entries, whatever the inspector put in
        // them; a slot never saved reads back as the PlayerPrefs defaults.
        pNames.Clear();
        pWeights.Clear();
        for (int i = 0; i < SlotCount; i++)
        {
            pNames.Add(PlayerPrefs.GetString(pKey + i));
            pWeights.Add(PlayerPrefs.GetInt(pKey + i + "Weight"));
        }
    }

    void Save(string pKey, List<string> pNames, List<int> pWeights)
    {
        // Bounded by the names list and five slots, with weights read at the same index, so the
        // weights list needs at least as many entries; with three names, slots 3 and 4 keep their
        // stored values.
        for (int i = 0; i < pNames.Count && i < SlotCount; i++)
        {
            PlayerPrefs.SetString(pKey + i, pNames[i]);
            PlayerPrefs.SetInt(pKey + i + "Weight", pWeights[i]);
        }
    }
}
