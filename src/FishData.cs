using System;

/// <summary>
/// An entry of the Fishes asset's fish array.
/// </summary>
[Serializable]
public class FishData
{
}
