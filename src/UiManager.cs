using UnityEngine;

/// <summary>
/// Base of every screen script: knows the ScreenHandler its screen belongs to and receives the
/// taps of its guiButtons.
/// </summary>
public class UiManager : MonoBehaviour
{
    protected ScreenHandler _ScreenHandler;

    /// <summary>
    /// Finds the first ScreenHandler up the parent chain, starting at this object.
    /// </summary>
    public void Init()
    {
        Transform lParent = transform;
        while (lParent != null && _ScreenHandler == null)
        {
            _ScreenHandler = lParent.GetComponent<ScreenHandler>();
            lParent = lParent.parent;
        }
    }

    /// <summary>
    /// Turns on the camera that draws the screen's 3D content.
    /// </summary>
    public void InitCamera()
    {
        _ScreenHandler._RenderCamera.gameObject.SetActive(true);
    }

    public virtual void OnClickedEvent(Transform mSelectedButton)
    {
    }

    public virtual void OnTouchDown(Transform mSelectedButton)
    {
    }

    public virtual void OnBackButtonEvent()
    {
    }
}
