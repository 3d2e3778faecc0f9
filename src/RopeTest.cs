/*
 * Builds a chain of 15 transforms by following the first child down from tTargetRope, and each
 * LateUpdate copies their world positions into the LineRenderer so the line traces the rope after
 * other updates have moved it. Each link must have at least one child for GetChild(0) to succeed.
 */
using System.Collections.Generic;
using UnityEngine;

public class RopeTest : MonoBehaviour 
{

    public Transform tTargetRope;
    public List<Transform> list_Joints;
    public LineRenderer _RopeLine;
    private const int _RopeSegmentCount = 15;

	void Start () 
    {
        list_Joints.Clear();
        // The root is added first only so the loop can step from it, then removed so the list
        // holds just the 15 descendants.
        list_Joints.Add(tTargetRope);
        if(tTargetRope == null)
        {
            return;
        }
        for (int i = 1; i <= _RopeSegmentCount; i++)
        {

            list_Joints.Add(list_Joints[i - 1].GetChild(0));
        }
        list_Joints.Remove(tTargetRope);
        // Matches the point count to the joints; LateUpdate expects the list to hold at least 15
        // entries.
        _RopeLine.positionCount = _RopeSegmentCount;
	}
	
    void LateUpdate()
    {
        for (int i = 0; i < _RopeSegmentCount; i++)
        {
            _RopeLine.SetPosition(i, list_Joints[i].transform.position);
        }
    }
}
