/*
 * Runs the fish book screen on top of UiManager: Escape or the GoBack button sends every
 * ItweenTransistion in the scene out, then after 0.25 seconds the screen handler loads the main
 * menu canvas.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class FishBookGuiHandler : UiManager
{
    void Start()
    {
        base.Init();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ItweenTransistion[] _ItweenTransistion = FindObjectsOfType<ItweenTransistion>();
            foreach (ItweenTransistion t in _ItweenTransistion)
            {
                t._CanTransisitonsHappen = true;
            }

            Invoke("CloseEvent", 0.25f);
        }
    }

    public override void OnClickedEvent(Transform mSelectedButton)
    {
        base.OnClickedEvent(mSelectedButton);

        // Every clicked button sends all tweens out, whatever its name; only GoBack then schedules
        // the screen change.
        ItweenTransistion[] _ItweenTransistion = FindObjectsOfType<ItweenTransistion>();
        foreach (ItweenTransistion t in _ItweenTransistion)
        {
            t._CanTransisitonsHappen = true;
        }


        switch (mSelectedButton.name)
        {
            case "GoBack":
                {
                    Invoke("CloseEvent", 0.25f);
                    break;
                }
        }
    }

    void CloseEvent()
    {
        _ScreenHandler.LoadScreen("MainMenuCanvas");
    }
}
