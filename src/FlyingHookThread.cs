/*
 * Builds and animates the line from the rod to the thrown hook. BuildRope creates joint objects
 * chained with spring joints and links this object to the last one. LateUpdate then positions
 * three control objects in _ChildObjects, bending the middle one, and sways the hook sideways
 * while FishingRodHandler allows searching. DestroyRope removes the joint objects and the parent
 * spring joint and stops the per-frame work.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(LineRenderer))]

public class FlyingHookThread : MonoBehaviour
{

	public float		_Resolution = 0.5f;
	
	float				mweight = 0.05f;	

	float				_drag     = 2f;

    public GameObject _TargetObject;
 
    public GameObject       Cube;

	[SerializeField]
    Vector3[]               segmentPos;

    #region Hook Object

    GameObject[]        joints;

    #endregion

    LineRenderer        line;
    
    int                 segments;

    bool	rope = false;
    
    public GameObject[] _ChildObjects;

    public void BuildRope()
    {
		line                        = gameObject.GetComponent<LineRenderer>();
		transform.localPosition     = Cube.transform.position;
		segments                    = 2;
		segmentPos                  = new Vector3[segments];
		line.positionCount          = segments;
        joints                      = new GameObject[segments];

        // With segments set to 2, this loop runs only for index 1, so joints[0] stays null and
        // joints[1] is the last link the parent joint connects to.
        for (int i = 1; i < segments; i++)
        {
            AddJointPhysics(i);
        }

        //Adds spring joint to the parent (this object) and attach it to the last joint link. 
        //This joint link will be use to connect the thread to the Hook transform;

        SpringJoint lParentJoint = gameObject.AddComponent<SpringJoint>();
        lParentJoint.autoConfigureConnectedAnchor = false;
        lParentJoint.connectedBody = joints[joints.Length - 1].GetComponent<Rigidbody>();

        rope = true;

        
    } // Build Rope 

    /// <summary>
    /// Creates the joint link at index n and connects it to the previous link
    /// </summary>
    /// <param name="n">The n.</param>

    void AddJointPhysics(int n)
    {

        joints[n] = new GameObject("Joint_" + n);
        joints[n].transform.parent = transform.parent;


        Rigidbody		  lBody         = joints[n].AddComponent<Rigidbody>();
        SpringJoint		  lSprintJoint  = joints[n].AddComponent<SpringJoint>();       
        joints[n].transform.position = segmentPos[segmentPos.Length - n];

		lBody.constraints             = RigidbodyConstraints.FreezeAll;
		lBody.isKinematic             = true;
		lSprintJoint.autoConfigureConnectedAnchor = false;

		// Each new link takes the current drag and mass, then the fields grow by 3 and 0.01.
		// Nothing here resets them, so a second BuildRope starts from drag 5 and mass 0.06.
		lBody.drag                     = _drag;
		_drag                          = _drag + 3f;

		lBody.mass = mweight;
		mweight = mweight + 0.01f;


		// The first link attaches to the parent's Rigidbody, and each later link attaches to the
		// one before it.
		if (n == 1)
            lSprintJoint.connectedBody = transform.parent.GetComponent<Rigidbody>();
        else
            lSprintJoint.connectedBody = joints[n - 1].GetComponent<Rigidbody>();

    } // AddJointPhysics 

    void					LateUpdate()
	{
		if (rope)
		{
			line.enabled = true;

            if (FishingRodHandler._instance._CanSearchForFish)
            {
                // The sine offset is added to the current x on each frame rather than to a fixed
                // base, shifting the hook by up to 1.5 units per frame.
                transform.position = new Vector3(transform.position.x + (Mathf.Sin(Time.time * 10f) * 1.5f), transform.position.y, transform.position.z);
            }

			//Visualize the Rope by Connecting its Controlling Points to one another
			_ChildObjects[2].transform.position = Cube.transform.position;

			// Needs at least three entries in _ChildObjects. Before the throw, the middle point
			// sits 0.55 below the midpoint of the end points in x and sways with sin(time) by 0.1
			// in y and z. After the throw it sits exactly on the midpoint.
			if(!FishingRodHandler._instance._hasThrown)
			{
				Vector3 lTemp = (_ChildObjects[0].transform.localPosition + _ChildObjects[2].transform.localPosition)/2f;
				_ChildObjects[1].transform.localPosition = 
				new Vector3(lTemp.x-0.55f, lTemp.y, lTemp.z) - 
				new Vector3(0,Mathf.Sin(Time.time) * 0.1f, -Mathf.Sin(Time.time) * 0.1f);
			}
			else
			{
				Vector3 lTemp = (_ChildObjects[0].transform.localPosition + _ChildObjects[2].transform.localPosition)/2f;
				_ChildObjects[1].transform.localPosition = new Vector3(lTemp.x, lTemp.y, lTemp.z);
			}
		}
	} // LateUpdate 

    public void DestroyRope()
    {
        rope = false;
        line.positionCount = 0;
        Destroy(gameObject.GetComponent<SpringJoint>());

		for (int i = 0; i < joints.Length; i++)
        {
			// joints[0] is not filled by BuildRope, hence the null check.
			if(joints[i] != null)
 				Destroy(joints[i].gameObject);

        }

        joints = new GameObject[0];
    }
} // FlyingHookThread
