/*
 * Base component whose virtual Animate and StopAnimating do nothing until a subclass overrides
 * them.
 */
using UnityEngine;

public class ActionScript : MonoBehaviour 
{
	void Start ()
    {
		
	}

    void Update()
    {

    }

    public virtual void Animate()
    { 
    
    
    }

    public virtual void StopAnimating()
    {


    }
}
