using UnityEngine;

/// <summary>
/// The caught panel's rating stars.
/// </summary>
public class StarsHandler : MonoBehaviour
{
    public static StarsHandler Instance;

    public GameObject[] _Stars;

    void OnEnable()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the first pCount stars and hides the rest.
    /// </summary>
    public void Enablestars(int pCount)
    {
        for (int i = 0; i < _Stars.Length; i++)
        {
            _Stars[i].SetActive(i < pCount);
        }
    }
}
