using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
    Initialize,
    ApplicationQuit,
    RateApplication,
    Show_FullScreen_Ads,
    Show_Banner_Top_Ads,
    Hide_Banner_Ads,
    Show_Video_Ads
}

public delegate void ExternalCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

/// <summary>
/// The game's door to the phone: quitting, the store page, the ad network and the share sheet.
/// Made in the first scene and kept across scene loads.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
    public static ExternalInterfaceHandler Instance;

    private const string ScreenShotFile = "Screenshot.png";

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId = "", ExternalCallback callback = null)
    {
        switch (reqType)
        {
            case eEXTERNAL_REQ_TYPE.ApplicationQuit:
                Application.Quit();
                break;
            case eEXTERNAL_REQ_TYPE.RateApplication:
                Application.OpenURL("market://details?id=" + Application.identifier);
                break;
            default:
                // The ad network answers with a status, "true" when a video was watched to the end.
                if (callback != null)
                    AdNetwork.Request(reqType.ToString(), status => callback(reqType, requestedId, status));
                else
                    AdNetwork.Request(reqType.ToString());
                break;
        }
    }

    public void CaptureScreenShot()
    {
        ScreenCapture.CaptureScreenshot(ScreenShotFile);
        AdNetwork.Share(ScreenShotFile);
    }
}
