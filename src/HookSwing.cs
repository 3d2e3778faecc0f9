using UnityEngine;

public class HookSwing : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Swings ±5° about x and ±1° about z in phase, with a period of 2π/3, about 2.1 s.
        transform.localEulerAngles = new Vector3(Mathf.Sin(Time.time * 3.0f) * 5.0f, 0, Mathf.Sin(Time.time * 3.0f) * 1) ;

    }
}
