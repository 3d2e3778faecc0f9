/*
 * At Start, moves the object to the top-left corner of the camera's view at the object's current
 * depth along the camera's forward axis, then adds _PositionOffset. The result adapts to any
 * screen aspect.
 */
using UnityEngine;

public class ResolutionPlacer : MonoBehaviour {
	
	public Camera _RenderCamera;
	public Vector3 _PositionOffset = Vector3.zero;
	
	void Start () 
	{
		Transform mParentCamera = _RenderCamera.transform;
		float XDistance = Vector3.Distance(transform.position , mParentCamera.position );
		
		Vector3 _relativePosition = transform.position - mParentCamera.position;
		Vector3 _forward = mParentCamera.forward;
		
		float mAngle = Vector3.Angle(_relativePosition, _forward);
		float mCosValue = Mathf.Cos(mAngle * Mathf.Deg2Rad);
		
		// Distance × cos(angle) is the projection of the offset onto the camera's forward
		// direction.
		float _ZAxisPosition = mCosValue * XDistance;
		
		Vector3 _PointOnNearView = mParentCamera.position;
		float mPartialHeight = (_RenderCamera.fieldOfView/2) * Mathf.Deg2Rad;
		float mPartialWidth = _RenderCamera.aspect;
		
		// Half height is depth × tan(fov / 2), and half width is that times the aspect. Example:
		// depth 10 and fov 60 give about 5.77, or about 10.26 at 16:9.
		float mViewPortHeight = _ZAxisPosition *  Mathf.Tan(mPartialHeight);
		float mViewportWidth = mViewPortHeight * mPartialWidth;
		
		Vector3 mNewPosition = new Vector3(0,0,0);
		
		mNewPosition = ((_PointOnNearView - mParentCamera.right * mViewportWidth) + (mParentCamera.up * mViewPortHeight)) + (mParentCamera.forward * _ZAxisPosition); 
		
		transform.position = mNewPosition + _PositionOffset;
	}
}
