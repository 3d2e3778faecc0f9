/*
 * Moves the camera's field of view toward a target by a fixed step on each LateUpdate, and only
 * while the component is enabled. It registers itself with GameHandler and starts disabled. Either
 * StartCameraZoom overload sets a target and a step, then re-enables it. LateUpdate disables it
 * again once the target is reached.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    [SerializeField] private Camera mCamera;

    private float mCurrentZoomFactor;
    private float mTargetZoomFactor;
    private float mSpeedToZoom;

    [SerializeField]
	private int _MinZoom = 12;
    [SerializeField]
    private int _HookWaitZoom = 16;
    [SerializeField]
	private int _MaxZoom = 20;
    [SerializeField]
	private int _ZoomInSpeed = 10;
    [SerializeField]
    private float _ZoomOutSpeed = 0.3f;
    [SerializeField]
	private float _ZoomOutMaxSpeed = 50;

    void Start () {
        GameHandler.instance.sCameraController = this;
		this.enabled = false;
    }

    /// <summary>
    /// Maps a zoom state to a target and a speed: 1 zooms to the minimum, 2 to the hook-wait value,
    /// and 3 or any other value to the maximum. Speeds are divided by 100, so a _ZoomInSpeed of 10
    /// moves 0.1 degrees per frame.
    /// </summary>
    public void StartCameraZoom (int ZoomState){

		this.enabled = false;
		mCurrentZoomFactor = mCamera.fieldOfView;

        switch (ZoomState)
        {
            case 1:
                mTargetZoomFactor = _MinZoom;
                mSpeedToZoom = _ZoomInSpeed / 100f;
                break;
            case 2:
                mTargetZoomFactor = _HookWaitZoom;
                mSpeedToZoom = _ZoomOutSpeed / 100f;
                break;
            case 3:
                mTargetZoomFactor = _MaxZoom;
                mSpeedToZoom = _ZoomOutMaxSpeed / 100f;
                break;
            default:
                mTargetZoomFactor = _MaxZoom;
                mSpeedToZoom = _ZoomOutMaxSpeed / 100f;
                break;
        }		
		this.enabled = true;
	}

	public void StartCameraZoom (float mTargetValue, float mSpeed){
		
		this.enabled = false;
		mSpeedToZoom = mSpeed / 100f;
		mCurrentZoomFactor = mCamera.fieldOfView;
		mTargetZoomFactor  = mTargetValue;
		this.enabled = true;
	}

	void LateUpdate () {

		// The step is per frame and is not scaled by time, so going from 20 to 12 at 0.1 takes 80
		// frames.
		mCamera.fieldOfView = Mathf.MoveTowards (mCamera.fieldOfView, mTargetZoomFactor, mSpeedToZoom);

		// The component stops once the field of view has reached the target.
		if (mCamera.fieldOfView == mTargetZoomFactor){

			this.enabled = false;
		}
	}
}
