/*
 * Shows the result screen for the fish that FishingHandler currently reports as caught, and
 * records that catch in PlayerPrefs. Start fills in the labels, builds a display copy of the fish
 * on the render camera's hook and pads both aquarium lists to five slots. A click on Keep stores
 * the fish in the first empty slot of its aquarium and reloads the Fishing scene. A click on
 * Release turns its weight into coins, plays a coin burst and loads Fishing one second later.
 * Progress for objectives, levels, the fish book and the star rating is kept in PlayerPrefs keys
 * built from the environment index and the fish name.
 */
using UnityEngine; 
using UnityEngine.UI; 
using UnityEngine.SceneManagement; 

public class FishCaughtPanel : UiManager
{
	public Text _NameText;
	public Text _WeightText;
	public Text _BestWeightText;
    public Text _CoinsText;
	public Text CoinsToRelease;
	public GameObject ReleaseBtn;
	public GameObject CollectBtn;
	public GameObject KeepBtn;
	public GameObject AquariumfullText;
	public GameObject RecordBreak;
	public GameObject RearLogo;
    public GameObject ShareButton; 
    public GameObject Coin;
    /// <summary>
    /// The instantiated display copy. CreateCatchedFishInUI sets it, and the Keep branch stores its
    /// name in the aquarium.
    /// </summary>
    GameObject Fish;
	/// <summary>
	/// Counts the coins spawned by GenerateCoins so the burst can stop after ten.
	/// </summary>
	int _CoinSCount;
	

    public static FishCaughtPanel instance;
    int _currentCoins;
    /// <summary>
    /// When true, OnClickedEvent ignores every button.
    /// </summary>
    bool _ClickedReleaseButton;

    int RandomValue;
    public int _Level1FishCount = 10;
    int _StarCount;

    void Start ()
	{
        instance = this;

        base.Init();
        InitCamera();
        PlayerPrefs.SetInt("TutorialHasDone",1);
        PlayerPrefs.SetInt("FirstLaunchFishGeneration", 1);
        _CoinsText.text = PlayerPrefs.GetInt("Coins") + string.Empty;
        // The release value is the weight times 10, cut to an int. Example: 3.47 lbs shows 34.
        // This is the same amount the Release button adds to Coins.
        CoinsToRelease.text = (int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 10) + string.Empty; 
        GameHandler._CanShowEnvironMentUnlock = true;
       
      
	    // This sets Fish, which the Keep branch reads.
	    CreateCatchedFishInUI();

        //Dealing null condition for AquariumFishes List//
        if (AquariumFishes._instance._FishesinAquariyum1.Count == 5)
        {
            //pass
        }
        else if(AquariumFishes._instance._FishesinAquariyum1.Count == 0)
        {
            // An empty list gets five empty names and five zero weights. The weight list grows in
            // step with the name list, so index i in both refers to the same slot. The Keep branch
            // relies on five slots because it reads indices 0 to 4 and the last element.
            for (int i = 0; i < 5; i++)
            {
                AquariumFishes._instance._FishesinAquariyum1.Add(string.Empty);
                AquariumFishes._instance._WeightOfFishesinAquariyum1.Add(0);
            }
     
        }
        else
        {
            // With one to four entries, only the missing slots are added up to five. A list
            // already longer than five is left as it is.
            for (int i = AquariumFishes._instance._FishesinAquariyum1.Count; i < 5; i++)
            {
                AquariumFishes._instance._FishesinAquariyum1.Add(string.Empty);
                AquariumFishes._instance._WeightOfFishesinAquariyum1.Add(0);
            }
        }


        // The same five-slot padding is applied to the second aquarium and its weight list.
        if (AquariumFishes._instance._FishesinAquariyum2.Count == 5)
        {
            //pass
        }
        else if (AquariumFishes._instance._FishesinAquariyum2.Count == 0)
        {
            for (int i = 0; i < 5; i++)
            {
                AquariumFishes._instance._FishesinAquariyum2.Add(string.Empty);
                AquariumFishes._instance._WeightOfFishesinAquariyum2.Add(0);
            }

        }
        else
        {
            for (int i = AquariumFishes._instance._FishesinAquariyum2.Count; i < 5; i++)
            {
                AquariumFishes._instance._FishesinAquariyum2.Add(string.Empty);
                AquariumFishes._instance._WeightOfFishesinAquariyum2.Add(0);
            }
        }

        GameHandler.instance.FishParticles.SetActive(true);
    }

    /// <summary>
    /// Shows a full-screen ad on every second call. A stored count of 0 is raised to 1 with no ad.
    /// On the next call the count of 1 triggers the ad and is reset to 0.
    /// </summary>
    void FullScreenAds()
    {
        if (PlayerPrefs.GetInt("FullScreenCount") >= 1)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
            PlayerPrefs.SetInt("FullScreenCount", 0);
        }
        else
        {
            PlayerPrefs.SetInt("FullScreenCount", PlayerPrefs.GetInt("FullScreenCount") + 1);
        }
    }

    /// <summary>
    /// Runs every 0.05 s once Release starts it. Each call adds one coin under the "CoinsHolder"
    /// object, and the repeat is cancelled after the tenth call, so the burst lasts about half a
    /// second. The coin text is read back from PlayerPrefs, which already holds the new total.
    /// </summary>
    void GenerateCoins()
    {
        GameObject Tempcoin = Instantiate(Coin, ReleaseBtn.transform.position, Quaternion.identity);
        Tempcoin.transform.SetParent(GameObject.Find("CoinsHolder").transform);
        // The button's local position is copied after parenting, so the coin is placed in the
        // holder's local space.
        Tempcoin.transform.localPosition = ReleaseBtn.transform.localPosition;
        Tempcoin.transform.localScale = Vector3.one;
        _CoinSCount = _CoinSCount + 1;
        if (_CoinSCount < 10)
        {
            
        }
        else
        {
            CancelInvoke("GenerateCoins");
        }
        _CoinsText.text = PlayerPrefs.GetInt("Coins") + string.Empty; 
    }	
	
	/// <summary>
	/// Passes the click to the base handler, then picks the action from the clicked button's
	/// GameObject name, so the buttons must carry exactly these names.
	/// </summary>
	public override void OnClickedEvent( Transform mSelectedButton )
	{
        if (_ClickedReleaseButton)
        {
            return;
        }
        base.OnClickedEvent( mSelectedButton );
		switch( mSelectedButton.name )
		{
		case "KeepButton":
            // The fish's aquarium type decides which list and which set of PlayerPrefs keys are
            // used. Any type other than Type1 goes to the second aquarium.
            if (FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>()._AquariumType == AquariumType.Type1)
            {
                // The aquarium counts as full when its last slot is filled. In that case the
                // message is shown and the panel stays open.
                if (AquariumFishes._instance._FishesinAquariyum1[AquariumFishes._instance._FishesinAquariyum1.Count-1] != string.Empty)
                {
                    AquariumfullText.SetActive(true);
                }
                else
                {
                    // Fills the first empty slot with the fish's name and with its weight times 2,
                    // cut to an int, then saves both. Example: slot 2 and a weight of 3.6 store
                    // "AquariumFishes12" and "AquariumFishes12Weight" = 7.
                    for (int i = 0; i < 5; i++)
                    {
                        if (AquariumFishes._instance._FishesinAquariyum1[i] == string.Empty)
                        {
                            AquariumFishes._instance._FishesinAquariyum1[i] = Fish.name;
                            AquariumFishes._instance._WeightOfFishesinAquariyum1[i] = (int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish*2);
                            PlayerPrefs.SetString("AquariumFishes1" + i,  AquariumFishes._instance._FishesinAquariyum1[i]);
                            PlayerPrefs.SetInt("AquariumFishes1" + i + "Weight", (int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 2));
                            break;
                        }
                        else if (AquariumFishes._instance._FishesinAquariyum1.Count <= 0)
                        {
                                AquariumFishes._instance._FishesinAquariyum1.Add(Fish.name);
                                AquariumFishes._instance._WeightOfFishesinAquariyum1.Add((int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 2));
                                PlayerPrefs.SetString("AquariumFishes1" + i,AquariumFishes._instance._FishesinAquariyum1[i]);
                                PlayerPrefs.SetInt("AquariumFishes1" + i + "Weight", (int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 2));
                                break;
                        }

                    }

                    
                    // The environment and the restart flag are saved before the Fishing scene
                    // reloads.
                    PlayerPrefs.SetInt("CurrentEnvironMent", (int)FishingEnvironmentHandler.instance._eFishingEnvironment);
                    PlayerPrefs.SetInt("RestartGame", 1);
                    SceneManager.LoadScene("Fishing");
                }
                // Runs whether the aquarium was full or not.
                AquariumFishes._instance.SetString1();
            }
            else
            {
                // Same full check as above, applied to the second aquarium.
                if (AquariumFishes._instance._FishesinAquariyum2[AquariumFishes._instance._FishesinAquariyum2.Count - 1] != string.Empty)
                {
                    AquariumfullText.SetActive(true);
                }
                else
                {
                    // Same first-empty-slot storage as above, under "AquariumFishes2" keys.
                    for (int i = 0; i < 5; i++)
                    {
                        if (AquariumFishes._instance._FishesinAquariyum2[i] == string.Empty)
                        {
                            AquariumFishes._instance._FishesinAquariyum2[i] = Fish.name;
                            AquariumFishes._instance._WeightOfFishesinAquariyum2[i] = (int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 2);
                            PlayerPrefs.SetString("AquariumFishes2" + i,AquariumFishes._instance._FishesinAquariyum2[i]);
                            PlayerPrefs.SetInt("AquariumFishes2" + i + "Weight", (int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 2));
                            break;
                        }
                        else if (AquariumFishes._instance._FishesinAquariyum2.Count <= 0)
                        {
                            AquariumFishes._instance._FishesinAquariyum2.Add(Fish.name);
                            AquariumFishes._instance._WeightOfFishesinAquariyum2.Add((int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 2));
                            PlayerPrefs.SetString("AquariumFishes2" + i,AquariumFishes._instance._FishesinAquariyum2[i]);
                            PlayerPrefs.SetInt("AquariumFishes2" + i + "Weight", (int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 2));
                            break;
                        }

                    }

                    PlayerPrefs.SetInt("CurrentEnvironMent", (int)FishingEnvironmentHandler.instance._eFishingEnvironment);
                    PlayerPrefs.SetInt("RestartGame", 1);
                    SceneManager.LoadScene("Fishing");
                }
                AquariumFishes._instance.SetString2();
            }

            // The ad counter advances on every Keep press, including when the aquarium is full.
            FullScreenAds();
		break;

		case "ReleaseButton":
            // With all three buttons disabled, another press cannot add the reward again during
            // the one-second wait before the scene loads.
            KeepBtn.GetComponent<Button>().interactable=false;
            ReleaseBtn.GetComponent<Button>().interactable=false;
            ShareButton.GetComponent<Button>().interactable=false;
            // Adds the same weight × 10 shown on the release label to the saved coin total.
            _currentCoins = PlayerPrefs.GetInt("Coins") + (int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 10);
            PlayerPrefs.SetInt("Coins",_currentCoins);
            PlayerPrefs.SetInt("RestartGame", 1);
            InvokeRepeating("GenerateCoins", 0f, 0.05f);
            // Plays clip 12 from AudioHandler's list as a one-shot.
            AudioHandler.Instace.GetComponent<AudioSource>().PlayOneShot(AudioHandler.Instace._Clips[12]);
                // Fishing loads one second later, which gives the coin burst time to play. The ad
                // counter also advances here.
                Invoke("BacktoHome", 1f); FullScreenAds();
        break;

        case "Share":
            ExternalInterfaceHandler.Instance.CaptureScreenShot();
            break;
                   

        default: break;
        }

        
        
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }

    /// <summary>
    /// Called only through Invoke by its string name, so renaming it would stop the scene change
    /// silently.
    /// </summary>
    void BacktoHome()
    {
        SceneManager.LoadScene("Fishing");
     }
	
	void CreateCatchedFishInUI()
	{
		GameObject lNewFish = FishingHandler.instance.GetCurrentGeneratedFishObject();

        _NameText.text = lNewFish.name;
        // The weight is shown with two decimals, for example 3.4712 becomes "3.47 lbs".
        _WeightText.text = lNewFish.GetComponent<FishHandler>().weightofFish.ToString("F2") + " lbs";
		
		CheckForBestWeight(lNewFish.GetComponent<FishHandler>().weightofFish,lNewFish.name);

        // The first catch of this fish in this environment picks its objective. Random.Range(0,10)
        // returns an int from 0 to 9, so values 0 to 4 choose type 1 (count) and 5 to 9 choose
        // type 2, about an even split. The count target is set to 5, and "ObjectiveFish" is set so
        // the pick happens only once.
        if (PlayerPrefs.GetInt("ObjectiveFish" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name)== 0)
		{
			
			RandomValue = Random.Range(0,10);
			if(RandomValue < 5)
			{
                PlayerPrefs.SetInt("ObjectiveTypeofFish" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name, 1);
			}
			else
			{
                PlayerPrefs.SetInt("ObjectiveTypeofFish" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name, 2);
			}
			
            PlayerPrefs.SetInt("CurrentMaxCountType" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name, 5);
            PlayerPrefs.SetInt("ObjectiveFish" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name, 1);
            PlayerPrefs.SetInt("RandomObject" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name, 1);
        }

        // For a count objective, each catch adds 1 until CountType reaches CurrentMaxCountType,
        // and only while "GetcoinsBtnEnabled" for this fish is 0. With a target of 5, the count
        // stops at 5.
        if (PlayerPrefs.GetInt("ObjectiveTypeofFish" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name) == 1)
		{
            if (PlayerPrefs.GetInt("CountType" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name) < PlayerPrefs.GetInt("CurrentMaxCountType" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name) && PlayerPrefs.GetInt("GetcoinsBtnEnabled" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name) == 0)
			{
                PlayerPrefs.SetInt("CountType" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name, PlayerPrefs.GetInt("CountType"+(int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name)+1);
			}
			else
			{
				//pass
			}
		}
        else if (lNewFish.GetComponent<FishHandler>().weightofFish > PlayerPrefs.GetInt("CurrentMaxweight" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name))
		{
			
            // CurrentMaxweight is read as an int. Example: a stored 4 and a catch of 4.2 lbs set
            // the weight flag.
            PlayerPrefs.SetInt("WeightType" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name, 1);
			
		}
		else 
		{
			//pass
		}
		
		
		if(lNewFish.GetComponent<FishHandler>()._FishType == eFishType.Object)
		{
		}
		if(lNewFish == null)
		return;
		
		// Works on a copy, so the fish object held by FishingHandler is not moved, scaled or
		// changed by the code below.
		Fish = GameObject.Instantiate( lNewFish );

        // Instantiate adds "(Clone)" to the name, so the prefab name is restored. That name is
        // what the Keep branch stores.
        Fish.name = lNewFish.name;

        // Turns on the "HoldTip" object and centres the idle hook on x before the fish is parented
        // to it at the local origin.
        Transform mIdleHook = _ScreenHandler._RenderCamera.transform.Find("HoldTip/IdleHook");
        mIdleHook.parent.gameObject.SetActive(true); 
        mIdleHook.transform.localPosition = new Vector3(0, mIdleHook.transform.localPosition.y,
            mIdleHook.transform.localPosition.z);
        Fish.transform.SetParent(mIdleHook);
        Fish.transform.localPosition = new Vector3(0, 0, 0);
  
        Fish.transform.localEulerAngles = new Vector3(0, 0, 90);

		// Shrinks the copy to two-thirds of its prefab scale. Special fish override this further
		// down.
		Fish.transform.localScale = Fish.transform.localScale/1.5f ;
		
		
		
		
		// Puts the copy and all of its children, including inactive ones, on layer 5.
		SetLayerRecursively(Fish,5);
		
		// Underscores become spaces in the label only. Fish.name still has its underscores when
		// Keep stores it.
		_NameText.text = _NameText.text.Replace("_" ," ");


        // The renderer object is tagged and given a kinematic Rigidbody, a BoxCollider twice its
        // default size and a FishRotationHandler.
        Fish.GetComponent<FishHandler>()._Renderer.tag = "CaughtFish";
		Fish.GetComponent<FishHandler>()._Renderer.AddComponent<Rigidbody>();
		Fish.GetComponent<FishHandler>()._Renderer.GetComponent<Rigidbody>().isKinematic=true;
        Fish.GetComponent<FishHandler>()._Renderer.AddComponent<BoxCollider>();
        Fish.GetComponent<FishHandler>()._Renderer.GetComponent<BoxCollider>().size = 2 * Fish.GetComponent<FishHandler>()._Renderer.GetComponent<BoxCollider>().size;
        Fish.GetComponent<FishHandler>()._Renderer.AddComponent<FishRotationHandler>();

        _ScreenHandler._RenderCamera.transform.Find("HoldTip").transform.localEulerAngles = new Vector3(0, 180, 0);
        // Special fish also show the rear logo and get a fixed scale of 3, which replaces the
        // two-thirds scale set above.
        if(Fish.GetComponent<SpecialFishHandler>() != null)
        {
            RearLogo.SetActive(true);
            Fish.transform.localScale = Vector3.one * 3;
        }

        // Below level 20, catches count toward the next level. LevelList is read at CurrentLevel −
        // 1, so CurrentLevel must be at least 1. Example: with a limit of 5, the count goes from 0
        // up to 4, and the fifth catch raises the level and resets the count to 0.
        if (PlayerPrefs.GetInt("CurrentLevel") < 20)
        { 
            if(PlayerPrefs.GetInt("CaughtFishes") < LevelManager._instance._LevelList[PlayerPrefs.GetInt("CurrentLevel")-1].MaxlimitOfCatchFishes-1)
            {
              PlayerPrefs.SetInt("CaughtFishes", PlayerPrefs.GetInt("CaughtFishes") + 1);

            }
            else
            {
                PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
                PlayerPrefs.SetInt("CaughtFishes", 0);
                   
            }
        }
        // For ordinary fish, the environment's collect indicator is set when the count objective
        // is met or the weight flag is set.
        if (Fish.GetComponent<SpecialFishHandler>() == null)
        {

            if (PlayerPrefs.GetInt("ObjectiveTypeofFish" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name) == 1)
            {
                if (PlayerPrefs.GetInt("CountType" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name) >= PlayerPrefs.GetInt("CurrentMaxCountType" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name))
                {
                    PlayerPrefs.SetInt("CollectObjectIndicator" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment, 1);
                }

            }
            else if (PlayerPrefs.GetInt("WeightType" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment + lNewFish.name) == 1)
            {
                PlayerPrefs.SetInt("CollectObjectIndicator" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment, 1);
            }
        }
        // Marks the fish as seen in the fish book. The key uses the raw name, with no environment
        // index.
        PlayerPrefs.SetInt("FishBook" + lNewFish.name, 1);
        StarCalculator(Fish);
    }
	
	/// <summary>
	/// Uses &gt;=, so matching the best weight also shows the record banner. GetFloat returns 0 for
	/// a missing key, so the first catch of any fish with a positive weight counts as a record.
	/// </summary>
	void CheckForBestWeight(float CurrentWeight,string FishName)
	{
        if (CurrentWeight >= PlayerPrefs.GetFloat("BestWeight" + FishName))
		{
            PlayerPrefs.SetFloat("BestWeight" + FishName, CurrentWeight);
			RecordBreak.SetActive(true);
			
		}
        _BestWeightText.text = PlayerPrefs.GetFloat("BestWeight" + FishName).ToString("F2") + " lbs";
	}

    // Recursively set the layer number
    public static void SetLayerRecursively(GameObject go, int layerNumber)
    {
        // GetComponentsInChildren with true includes the root object and inactive descendants.
        foreach (Transform trans in go.GetComponentsInChildren<Transform>(true))
        {
            trans.gameObject.layer = layerNumber;
        }
    }


    public void StarCalculator(GameObject _fish)
    {
        // Example: with MinWieght 2 and MaxWeight 10, the midpoint is 6. Below 3 gives 1 star,
        // exactly 3 gives 2, and above 3 up to 6 gives 3. Above 6, the threshold is (6 + 10) / 2 =
        // 8: below 8 gives 4 stars and 8 or more gives 5.
        float midFishSize = (_fish.GetComponent<FishHandler>().MinWieght +
            _fish.GetComponent<FishHandler>().MaxWeight) / 2;

        float currentLevelFishWeight = _fish.GetComponent<FishHandler>().weightofFish;

        if (currentLevelFishWeight <= midFishSize)
        {

            if (currentLevelFishWeight < midFishSize / 2)
            {
                _StarCount = 1;
            }
            else if (currentLevelFishWeight > midFishSize / 2)
            {
                _StarCount = 3;
            }
            else
            {
                _StarCount = 2;
            }
        }
        else
        {

            float maximumFishSize = (midFishSize + _fish.GetComponent<FishHandler>().MaxWeight) / 2;

            if (currentLevelFishWeight < maximumFishSize)
            {
                _StarCount = 4;
            }
            else
            {
                _StarCount = 5;
            }
        }

        
        StarsHandler.Instance.Enablestars(_StarCount);
    }
}
