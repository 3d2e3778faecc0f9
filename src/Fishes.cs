/*
 * Asset holding fish and environment data arrays, created from the Items/Fishes menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "Items/Fishes", order = 1)]
public class Fishes : ScriptableObject
{
	public FishData[] _FishesArray;
	public EnvironmentData[] _EnvironmentArray;
}
