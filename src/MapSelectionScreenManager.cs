/*
 * Drives the map selection screen. Start reads the saved level, coins and per-environment unlock
 * flags from PlayerPrefs and sets the lock overlays, prices, coin text and progress slider. Clicks
 * on an unlock button check a level gate and then a coin cost from
 * FishingEnvironmentHandler._unlockvaluesforenvironment (indices 0–3 for Lake, River, Beach,
 * DeepSea). Clicks on an environment button store the choice, turn on every ItweenTransistion, and
 * load the environment or go back after a 0.5 s delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapSelectionScreenManager : UiManager 
{
	public Sprite _DisabledBtn;
	public GameObject 	Pond , Lake , River ,Beach,DeepSea;
	public GameObject LakeUnlock,RiverUnlock,BeachUnlock,DeepSeaUnlock;
	public GameObject 	InsufficientCoins ;
	public GameObject CoinsText,LevelText;
	public Slider _slider;
	public Text CurrentCount,MaxCount;

	/// <summary>
	/// Refilled with FindObjectsOfType on each click and Escape press, so transitions present at
	/// that moment get the flag.
	/// </summary>
	private ItweenTransistion[] _ItweenTransistion;
	void Start () 
	{
		base.Init ();
		// GetInt returns 0 for a missing key, so a fresh save starts at level 1 before anything is
		// shown.
		if (PlayerPrefs.GetInt ("CurrentLevel") == 0) 
		{
			PlayerPrefs.SetInt ("CurrentLevel", 1);
		}
		CheckForRiverEnvironMent ();
		CheckForBeachEnvironMent ();
		CheckForDeepseaEnvironMent ();
		CheckForLakeEnvironMent ();
		CoinsText.GetComponent<Text> ().text = (PlayerPrefs.GetInt ("Coins")) + "";
		CheckForUnlockEnvironMent ();

		LevelText.GetComponent<Text> ().text = "Level" + PlayerPrefs.GetInt ("CurrentLevel");
		// Read into a float so the division keeps the fraction, e.g. 6 caught gives 0.5. An int
		// would truncate this to 0 until 12.
		float _Count = PlayerPrefs.GetInt ("CaughtFishes");
		_slider.value = _Count / 12;
		// The level thresholds 5, 10, 15 and 20 match the gates in OnClickedEvent. Each one hides
		// the third child of that environment's button.
		if (PlayerPrefs.GetInt ("CurrentLevel") >= 5) 
		{
			Lake.transform.GetChild (2).gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("CurrentLevel") >= 10) 
		{
			River.transform.GetChild (2).gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("CurrentLevel") >= 15) 
		{
			Beach.transform.GetChild (2).gameObject.SetActive (false);
		}
		// From level 20 the slider and level text are hidden as well.
		if (PlayerPrefs.GetInt ("CurrentLevel") >= 20) 
		{
			_slider.gameObject.SetActive(false);
			LevelText.SetActive (false);
			DeepSea.transform.GetChild (2).gameObject.SetActive (false);
		}
	}	
	public override void OnClickedEvent(Transform mSelectedButton)
	{
		base.OnClickedEvent (mSelectedButton);
		_ItweenTransistion = FindObjectsOfType<ItweenTransistion> ();
		switch(mSelectedButton.name)
		{
		case "LakeUnlock":
			{
				// Below the level gate the click is ignored silently. InsufficientCoins is shown
				// only when the level is met but coins fall short.
				if (PlayerPrefs.GetInt ("CurrentLevel") < 5) 
				{
					return;
				}
				// Example: with 500 coins and a Lake cost of 300, the flag is saved, the overlay
				// is hidden, the button is enabled, and 200 coins are stored and shown.
				if (PlayerPrefs.GetInt ("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment [0]) 
				{
					PlayerPrefs.SetInt ("Lake", 1);
					LakeUnlock.SetActive (false);
					Lake.GetComponent<Button> ().interactable = true;
					PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - (FishingEnvironmentHandler.instance._unlockvaluesforenvironment [0]));
					CoinsText.GetComponent<Text> ().text = (PlayerPrefs.GetInt ("Coins")) + "";
					Lake.GetComponent<scaleUpDownAnim> ().enabled = false;
					// Re-evaluated after the purchase so the next affordable locked environment
					// can start its scale animation.
					CheckForUnlockEnvironMent ();
				} 
				else 
				{
					InsufficientCoins.SetActive (true);
				}
		}
			break;
		case "RiverUnlock" :
			{
				if (PlayerPrefs.GetInt ("CurrentLevel") < 10) 
				{
					return;
				}
				if (PlayerPrefs.GetInt ("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment [1]) 
				{
				PlayerPrefs.SetInt ("River", 1);
				RiverUnlock.SetActive (false);
				River.GetComponent<Button> ().interactable = true;
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - (FishingEnvironmentHandler.instance._unlockvaluesforenvironment [1]));
				CoinsText.GetComponent<Text> ().text = (PlayerPrefs.GetInt ("Coins")) + "";
				River.GetComponent<scaleUpDownAnim> ().enabled = false;
				CheckForUnlockEnvironMent ();
				} else 
				{
					InsufficientCoins.SetActive (true);
				}
		}
			break;
		case "BeachUnlock":
			{
				if (PlayerPrefs.GetInt ("CurrentLevel") < 15) 
				{
					return;
				}
			
				if (PlayerPrefs.GetInt ("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment [2]) 
				{
					
					PlayerPrefs.SetInt ("Beach", 1);
					BeachUnlock.SetActive (false);
					Beach.GetComponent<Button> ().interactable = true;
					PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - (FishingEnvironmentHandler.instance._unlockvaluesforenvironment [2]));
					CoinsText.GetComponent<Text> ().text = (PlayerPrefs.GetInt ("Coins")) + "";
					Beach.GetComponent<scaleUpDownAnim> ().enabled = false;
					CheckForUnlockEnvironMent ();
				} else 
				{
					InsufficientCoins.SetActive (true);
				}

		}
			break;
		case "DeepSeaUnlock":
			{
				if (PlayerPrefs.GetInt ("CurrentLevel") < 20) 
				{
					return;
				}
				if (PlayerPrefs.GetInt ("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment [3]) 
				{
					
					PlayerPrefs.SetInt ("DeepSea", 1);
					DeepSeaUnlock.SetActive (false);
					DeepSea.GetComponent<Button> ().interactable = true;
					PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - (FishingEnvironmentHandler.instance._unlockvaluesforenvironment [3]));
					CoinsText.GetComponent<Text> ().text = (PlayerPrefs.GetInt ("Coins")) + "";
					DeepSea.GetComponent<scaleUpDownAnim> ().enabled = false;
					CheckForUnlockEnvironMent ();
				} else 
				{
					InsufficientCoins.SetActive (true);
				}

		}
			break;
		case "River":
				{
					// The enum value is stored at once. LoadEnvironment reads it 0.5 s later,
					// after the transitions have been enabled.
					FishingEnvironmentHandler.instance._eFishingEnvironment = FishingEnvironmentHandler.eFishingEnvironment.River;
					foreach (ItweenTransistion ele in _ItweenTransistion) 
					{
						ele._CanTransisitonsHappen = true;
					}
					Invoke ("LoadEnvironment", 0.5f);
				}
				break;
		case "Lake":
				{
					FishingEnvironmentHandler.instance._eFishingEnvironment = FishingEnvironmentHandler.eFishingEnvironment.Lake;
					foreach (ItweenTransistion ele in _ItweenTransistion) 
					{
						ele._CanTransisitonsHappen = true;
					}
					Invoke ("LoadEnvironment", 0.5f);
				}
				break;
		case "Pond":
				{
					FishingEnvironmentHandler.instance._eFishingEnvironment = FishingEnvironmentHandler.eFishingEnvironment.Pond;
					foreach (ItweenTransistion ele in _ItweenTransistion) 
					{
						ele._CanTransisitonsHappen = true;
					}
					Invoke ("LoadEnvironment", 0.5f);
				}
			break;
		case "Beach":
				{
					FishingEnvironmentHandler.instance._eFishingEnvironment = FishingEnvironmentHandler.eFishingEnvironment.Beach;
					foreach (ItweenTransistion ele in _ItweenTransistion) 
					{
						ele._CanTransisitonsHappen = true;
					}
					Invoke ("LoadEnvironment", 0.5f);
				}
		break;
		// "Sea" is matched but does nothing.
		case "Sea":
			break;
		case "DeepSea":
				{
					FishingEnvironmentHandler.instance._eFishingEnvironment = FishingEnvironmentHandler.eFishingEnvironment.DeepSea;
					foreach (ItweenTransistion ele in _ItweenTransistion) 
					{
						ele._CanTransisitonsHappen = true;
					}
					Invoke ("LoadEnvironment", 0.5f);
				}
			break;
		case "BackButton":
				{
					foreach (ItweenTransistion ele in _ItweenTransistion) 
					{
						ele._CanTransisitonsHappen = true;
					}
					Invoke ("OnBackButtonEvent", 0.5f);	
				}
			break;
		}
	}
	/// <summary>
	/// A flag of 0 (or a missing key) means locked: the overlay is shown, the button is disabled,
	/// and the price is written into the overlay's first child.
	/// </summary>
	void CheckForRiverEnvironMent()
	{
		if (PlayerPrefs.GetInt ("River") == 0) 
		{
			RiverUnlock.SetActive (true);
			River.GetComponent<Button> ().interactable = false;
			RiverUnlock.transform.GetChild (0).GetComponent<Text> ().text = (FishingEnvironmentHandler.instance._unlockvaluesforenvironment [1]) + "";
		} else 
			{
				RiverUnlock.SetActive (false);
				River.GetComponent<Button> ().interactable = true;
			}
	}
	void CheckForLakeEnvironMent()
	{
		if (PlayerPrefs.GetInt ("Lake") == 0) 
		{
			LakeUnlock.SetActive (true);
			Lake.GetComponent<Button> ().interactable = false;
			LakeUnlock.transform.GetChild (0).GetComponent<Text> ().text = (FishingEnvironmentHandler.instance._unlockvaluesforenvironment [0]) + "";
		} else 
		{
			LakeUnlock.SetActive (false);
			Lake.GetComponent<Button> ().interactable = true;
		}
	}
	void CheckForBeachEnvironMent()
	{
		if (PlayerPrefs.GetInt ("Beach") == 0) 
		{
			BeachUnlock.SetActive (true);
			Beach.GetComponent<Button> ().interactable = false;
			BeachUnlock.transform.GetChild (0).GetComponent<Text> ().text = (FishingEnvironmentHandler.instance._unlockvaluesforenvironment [2]) + "";
		} else 
		{
			BeachUnlock.SetActive (false);
			Beach.GetComponent<Button> ().interactable = true;
		}
	}
	void CheckForDeepseaEnvironMent()
	{
		if (PlayerPrefs.GetInt ("DeepSea") == 0) 
		{
			DeepSeaUnlock.SetActive (true);
			DeepSea.GetComponent<Button> ().interactable = false;
			DeepSeaUnlock.transform.GetChild (0).GetComponent<Text> ().text = (FishingEnvironmentHandler.instance._unlockvaluesforenvironment [3]) + "";
		} else 
		{
			DeepSeaUnlock.SetActive (false);
			DeepSea.GetComponent<Button> ().interactable = true;
		}
	}
	void Update ()
	{
		// Escape acts like BackButton: it enables transitions and returns to the main menu after
		// 0.5 s.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			_ItweenTransistion = FindObjectsOfType<ItweenTransistion> ();
			foreach (ItweenTransistion ele in _ItweenTransistion) 
			{
				ele._CanTransisitonsHappen = true;
			}
			Invoke("OnBackButtonEvent",0.5f);
		}
	}
	void LoadEnvironment()
	{
				// The enum's int value is saved and also indexes _Textures, so the texture array
				// must follow the enum order.
				PlayerPrefs.SetInt ("CurrentEnvironMent", (int)FishingEnvironmentHandler.instance._eFishingEnvironment);
				FishingEnvironmentHandler.instance.Bg.mainTexture = FishingEnvironmentHandler.instance._Textures[(int)FishingEnvironmentHandler.instance._eFishingEnvironment];
				GuiHandler.instance.StartGameEvent ();
	}
	public override void OnBackButtonEvent()
	{
		// Resets RestartGame to 0 before loading MainMenuCanvas.
		PlayerPrefs.SetInt ("RestartGame", 0);
		_ScreenHandler.LoadScreen("MainMenuCanvas");
	}
	/// <summary>
	/// The else-if chain considers only the first locked environment whose level gate is met. For
	/// example, with Lake locked at level 12 and too few coins, River is never checked. It only
	/// turns animations on; the purchase handlers turn them off.
	/// </summary>
	void CheckForUnlockEnvironMent()
		{
		if (PlayerPrefs.GetInt ("Lake") == 0 && PlayerPrefs.GetInt("CurrentLevel")>=5)
			{
				
				if (PlayerPrefs.GetInt ("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment [0]) 
				{
					Lake.GetComponent<scaleUpDownAnim> ().enabled = true;
				}
			} else if (PlayerPrefs.GetInt ("River") == 0 && PlayerPrefs.GetInt("CurrentLevel")>=10)
			{
				
					if (PlayerPrefs.GetInt ("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment [1]) 
					{
						River.GetComponent<scaleUpDownAnim> ().enabled = true;
					}
			} else if (PlayerPrefs.GetInt ("Beach") == 0 && PlayerPrefs.GetInt("CurrentLevel")>=15)
			{
					if (PlayerPrefs.GetInt ("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment [2]) 
					{
						Beach.GetComponent<scaleUpDownAnim> ().enabled = true;
					}
			} else if (PlayerPrefs.GetInt ("DeepSea") == 0 && PlayerPrefs.GetInt("CurrentLevel")>=20 )
			{
					
					if (PlayerPrefs.GetInt ("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment [3]) 
					{
					DeepSea.GetComponent<scaleUpDownAnim> ().enabled = true;
					}
			}
		}
}
