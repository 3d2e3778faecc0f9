/*
 * Moves an object along x at one unit per second and reverses direction on any 2D trigger contact.
 */
using UnityEngine;

public class fish2 : MonoBehaviour
{
    float speed = -1;
    
    void Start()
    {
        
    }
    
    void Update()
    {
        transform.position += new Vector3(speed*Time.deltaTime, 0, 0);
    }
    
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(speed != 1)
        {
            speed = 1;
            transform.Rotate(0, 180f, 0);
            // The turn also moves it one frame's step in the new direction and up by Random.value,
            // which lies between 0 and 1.
            transform.position += new Vector3(speed * Time.deltaTime, Random.value, 0);
        }
        else
        {
            speed = -1;
            transform.Rotate(0, 180f, 0);
            transform.position += new Vector3(speed * Time.deltaTime, Random.value , 0);

        }
    }
}
