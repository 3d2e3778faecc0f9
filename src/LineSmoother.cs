/*
 * Densifies a polyline: each coordinate becomes an AnimationCurve keyed by point index, and extra
 * points are sampled from these curves between neighbouring points.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineSmoother : MonoBehaviour
{		
	public static Vector3[] SmoothLine(Vector3[] inputPoints, float segmentSize) 
	{
		AnimationCurve curveX = new AnimationCurve();
		AnimationCurve curveY = new AnimationCurve();	
		AnimationCurve curveZ = new AnimationCurve();

		Keyframe[] keysX = new Keyframe[inputPoints.Length];
		Keyframe[] keysY = new Keyframe[inputPoints.Length];
		Keyframe[] keysZ = new Keyframe[inputPoints.Length];

		for (int i = 0; i < inputPoints.Length; i++) 
		{
			keysX[i] = new Keyframe(i, inputPoints[i].x);
			keysY[i] = new Keyframe(i, inputPoints[i].y);
			keysZ[i] = new Keyframe(i, inputPoints[i].z);
		}

		curveX.keys = keysX;
		curveY.keys = keysY;
		curveZ.keys = keysZ;

		for (int i = 0; i < inputPoints.Length; i++) 
		{
			curveX.SmoothTangents(i, 0);
			curveY.SmoothTangents(i, 0);
			curveZ.SmoothTangents(i, 0);
		}

		List<Vector3> lineSegments = new List<Vector3>();
		
		for (int j = 0; j < inputPoints.Length; j++)
		{
			lineSegments.Add(inputPoints[j]);

		    if (j + 1 < inputPoints.Length)
		    {
		    	float distance = Vector3.Distance(inputPoints[j], inputPoints[j + 1]);

		    	// The segment count is floor(distance / segmentSize), and segments - 1 points are
		    	// added. Distance 1 with size 0.25 gives 4 segments, adding points at t = j +
		    	// 0.25, 0.5 and 0.75. Pairs closer than twice the size get none.
		    	int segments = (int) (distance / segmentSize);
		        
		    	for (int i = 1; i < segments; i++)
		        {
		            float t = i / (float) segments + j;
		            
		    		Vector3 newPoint = new Vector3(curveX.Evaluate(t), curveY.Evaluate(t), curveZ.Evaluate(t));

		    		lineSegments.Add(newPoint);
		        }          
		    }		
		}

		// Every input point is kept in order, and an empty input returns an empty array.
		return lineSegments.ToArray();
	}
}
