using System;

/// <summary>
/// An entry of the Fishes asset's environment array.
/// </summary>
[Serializable]
public class EnvironmentData
{
}
