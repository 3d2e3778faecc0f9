/*
 * Handles the pause panel. Resume and Escape close it, and Home reloads the game with RestartGame
 * set to 2. Each path requests a full-screen ad and then calls GuiHandler after 0.25 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PausePanel : UiManager 
{
	private ItweenTransistion[] _ItweenTransistion;
	void Start ()
	{
		base.Init ();
	}
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			_ItweenTransistion = FindObjectsOfType<ItweenTransistion> ();
			foreach (ItweenTransistion ele in _ItweenTransistion) 
			{
				ele._CanTransisitonsHappen = true;
			}
			Invoke("ResumeEvent",0.25f);
		}
	}
	public override void OnClickedEvent(Transform mSelectedButton)
	{
		base.OnClickedEvent (mSelectedButton);
		_ItweenTransistion = FindObjectsOfType<ItweenTransistion> ();
		// Transitions are enabled for any clicked button, including names the switch does not
		// handle.
		foreach (ItweenTransistion ele in _ItweenTransistion) 
		{
			ele._CanTransisitonsHappen = true;
		}
		switch(mSelectedButton.name)
		{
		case "Resume":
			Invoke ("ResumeEvent", 0.25f);
			break;
		case "Home":
			PlayerPrefs.SetInt ("RestartGame", 2);
			Invoke ("ReloadGameEvent", 0.25f);
			break;

		}
	}
	void ResumeEvent()
	{
		// The ad request goes out before the game resumes, with an empty payload and a null
		// callback.
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "", null);
		GuiHandler.instance.ResumeGameEvent ();	
	}
	void ReloadGameEvent()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "", null);
		GuiHandler.instance.ReloadGame ();	
	}
}
