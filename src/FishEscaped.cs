/*
 * Handles the fish-escaped screen: Retry or Escape sends every ItweenTransistion out, saves the
 * current fishing environment and restart mode 1 to PlayerPrefs, and reloads the game through
 * GuiHandler 0.25 seconds later. Only the Retry button also counts toward a full-screen ad.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class FishEscaped : UiManager
{
    private ItweenTransistion[] _ItweenTransistion;

    // Use this for initialization
    void Start ()
    {
		
	}

    void FullScreenAds()
    {
        // FullScreenCount alternates between 0 and 1: a call at 0 only raises it to 1, and the
        // next call shows the ad and resets it, so an ad is shown on every second call.
        if (PlayerPrefs.GetInt("FullScreenCount") >= 1)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads);

            PlayerPrefs.SetInt("FullScreenCount", 0);
        }
        else
        {
            PlayerPrefs.SetInt("FullScreenCount", PlayerPrefs.GetInt("FullScreenCount") + 1);
        }
    }

    public override void OnClickedEvent(Transform mSelectedButton)
    {
        base.OnClickedEvent(mSelectedButton);

        _ItweenTransistion = FindObjectsOfType<ItweenTransistion>();
        foreach (ItweenTransistion t in _ItweenTransistion)
        {
            t._CanTransisitonsHappen = true;
        }

        switch (mSelectedButton.name)
        {
            case "Retry":
                {
                    PlayerPrefs.SetInt("CurrentEnvironMent", (int)FishingEnvironmentHandler.instance._eFishingEnvironment);
                    PlayerPrefs.SetInt("RestartGame",1);

                    Invoke("RetryEvent",0.25f);

                    FullScreenAds();
                    break;
                }         
        }
    }

	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            _ItweenTransistion = FindObjectsOfType<ItweenTransistion>();
            foreach (ItweenTransistion t in _ItweenTransistion)
            {
                t._CanTransisitonsHappen = true;
            }

            // Escape repeats the Retry steps except for the ad count.
            PlayerPrefs.SetInt("CurrentEnvironMent", (int)FishingEnvironmentHandler.instance._eFishingEnvironment);
            PlayerPrefs.SetInt("RestartGame", 1);

            Invoke("RetryEvent", 0.25f);
        }
    }

    void RetryEvent()
    {
        GuiHandler.instance.ReloadGame();
    }
}
