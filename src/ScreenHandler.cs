using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Its children are its screens: one is shown at a time, found by name.
/// </summary>
public class ScreenHandler : MonoBehaviour
{
    public Camera _RenderCamera;            //camera the screens are drawn with

    private GameObject mCurrentScreen;

    public void LoadScreen(string pScreenName)
    {
        Transform lScreen = transform.Find(pScreenName);
        if (mCurrentScreen != null && (lScreen == null || mCurrentScreen != lScreen.gameObject))
        {
            mCurrentScreen.SetActive(false);
        }
        mCurrentScreen = lScreen != null ? lScreen.gameObject : null;
        if (mCurrentScreen != null)
        {
            mCurrentScreen.SetActive(true);
        }
    }

    public void CloseCurrentScreen()
    {
        if (mCurrentScreen != null)
        {
            mCurrentScreen.SetActive(false);
        }
        mCurrentScreen = null;
    }

    public void DisableInput()
    {
        SetInput(false);
    }

    public void EnableInput()
    {
        SetInput(true);
    }

    // Inactive screens included, so a screen shown later keeps the same state.
    void SetInput(bool pEnabled)
    {
        foreach (GraphicRaycaster lRaycaster in GetComponentsInChildren<GraphicRaycaster>(true))
        {
            lRaycaster.enabled = pEnabled;
        }
    }
}
