/*
 * Draws a two-point line from this object to the rod tip and refreshes both ends on every frame
 * once Start has run.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(LineRenderer))]

public class IdleHookThread : MonoBehaviour 
{
    public Transform        _RodTip;

    [SerializeField]
    Vector3[]               segmentPos;
   
    LineRenderer            line;

    int                     segments;

    bool                    rope = false;
	
	void Start () {

        line = gameObject.GetComponent<LineRenderer>();

        segments = 2;

        line.positionCount = segments;

        segmentPos = new Vector3[segments];
        segmentPos[0] = new Vector3(0, 0, 0);
        segmentPos[segments - 1] = _RodTip.position;

        rope = true;
	}
	
	void Update () {

        // Point 0 follows this object and point 1 follows _RodTip, so the line tracks both as they
        // move.
        if (rope)
        {
            for (int i = 0; i < segments; i++)
            {

                if (i == 0)
                {
                    line.SetPosition(i, transform.position);
                }
                else
                {
                    line.SetPosition(i, _RodTip.position);
                }

            }

            line.enabled = true;
        }
    }
} // IdleHookThread
