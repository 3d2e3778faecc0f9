using UnityEngine;

/// <summary>
/// Sails the boat forward at _Speed units a second while enabled.
/// </summary>
public class BoatMovement : MonoBehaviour
{
    public float _Speed = 5.0f;

    void Update()
    {
        transform.Translate(Vector3.forward * _Speed * Time.deltaTime);
    }
}
