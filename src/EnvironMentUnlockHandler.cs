/*
 * Drives a popup that either closes or sends the player back to the map. A button or Escape first
 * tells iTween-driven pieces to slide out. After 0.25 seconds it then either destroys the popup or
 * asks the GUI handler to reload the game, with a restart mode stored in PlayerPrefs.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class EnvironMentUnlockHandler : MonoBehaviour
{
    public Text _Text;
    private ItweenTransistion[] _ItweenTransistion;

    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Only child 1's tween is sent out here, unlike GotoMap, which closes every tween in
            // the scene.
            transform.GetChild(1).GetComponent<ItweenTransistion>()._CanTransisitonsHappen = true;
            Invoke("BackEvent", 0.25f);
        }
    }

    public void OnClickedEvent(Transform mSelectedButton)
    {
        switch (mSelectedButton.name)
        {
            case "GotoMap":
                {
                    _ItweenTransistion = FindObjectsOfType<ItweenTransistion>();
                    foreach (ItweenTransistion t in _ItweenTransistion)
                    {
                        t._CanTransisitonsHappen = true;
                    }

                    // Restart mode 2 is written before the delayed reload is scheduled.
                    PlayerPrefs.SetInt("RestartGame", 2);
                    Invoke("ReloadGameEvent", 0.25f);
                    break;
                }
            case "Close":
                {
                    transform.GetChild(1).GetComponent<ItweenTransistion>()._CanTransisitonsHappen = true;
                    Invoke("BackEvent", 0.25f);
                    break;
                }
        }
    }

    void BackEvent()
    {
        Destroy(gameObject);
    }

    void ReloadGameEvent()
    {
        GuiHandler.instance.ReloadGame();
    }
}
