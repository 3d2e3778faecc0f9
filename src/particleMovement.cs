using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sways the object horizontally around its start position.
/// </summary>
public class particleMovement : MonoBehaviour
{

    Vector3 startPosition;
    Vector3 newPosition;
    [SerializeField] int speed =3;
    [SerializeField] int maxDistance = 1;

    // Start is called before the first frame update
    void Start()
    {
        startPosition = transform.position;
        newPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // x oscillates within startPosition.x ± maxDistance, at speed radians per second; y and z
        // stay at the start value.
        newPosition.x = startPosition.x + maxDistance * Mathf.Sin(Time.time * speed);
        transform.position = newPosition;
    }
}
