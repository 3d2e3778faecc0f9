/*
 * Builds the objectives screen, which has one card per eligible fish in the current fishing
 * environment. Each card shows a motionless copy of the fish model on layer 12 and the fish's name
 * with underscores turned into spaces. The card order for each environment is saved in
 * PlayerPrefs, one name per position plus a length, and is mirrored in objectivesOrderhandler's
 * name list. GenerateButtons either records that order or rebuilds the cards from it. When
 * ObjectiveType collects a card's reward, GenerateIndividualFish appends a new card for the same
 * fish at the end and rewrites the saved order. Escape or the GoBack button brings back the top
 * banner ads and loads the gameplay screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ObjectiveHandler : UiManager
{
    /// <summary>
    /// Set only by the first Awake to run. ObjectiveType reaches GenerateIndividualFish through
    /// this field.
    /// </summary>
    public static ObjectiveHandler instance = null;
    /// <summary>
    /// The prefab must have this layout: child 0 holds the name Text as its own child 0, child 2
    /// holds the fish model, and an ObjectiveType component whose FishParent's first child gives
    /// the fish name.
    /// </summary>
    public GameObject buttonPrefab;

    public RectTransform panelToAttachButtonsTo;
    public Sprite[] images;
    public string[] textArray;
    int TOTALBUTTONS;

    public Sprite _DiamondSymbol;

    public GameObject[] _Fishes;

    /// <summary>
    /// Indexed by buttonIndex - 1, so it needs a slot for every fish position (first build) or
    /// every saved card position (rebuild).
    /// </summary>
    public GameObject[] TempFishes;
    /// <summary>
    /// Cards in display order. OnClick and OnClick2 index it with a 1-based number minus one.
    /// </summary>
    public List<GameObject> buttonsList = new List<GameObject>();
    int buttonInt;
    GameObject tempGO;
    int rnd;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        // Runs UiManager's setup before the cards are built.
        Init();
        // Card building starts at fish 0 of the current environment. GenerateButtons takes its end
        // bound from the fish list count, not from the second argument.
        GenerateButtons(0,5);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
       
    }
    // Start is called before the first frame update
    void Start()
    {      
    }
    /// <summary>
    /// Pond and Lake map to the same range. Only the first argument changes where card building
    /// starts.
    /// </summary>
    void CheckforEnvironment()
    {
        switch (FishingEnvironmentHandler.instance._eFishingEnvironment)
        {
            case FishingEnvironmentHandler.eFishingEnvironment.Pond:
                GenerateButtons(0, 2);
                break;
            case FishingEnvironmentHandler.eFishingEnvironment.Lake:
                GenerateButtons(0, 2);
                break;
            case FishingEnvironmentHandler.eFishingEnvironment.River:
                GenerateButtons(6, 8);
                break;
            case FishingEnvironmentHandler.eFishingEnvironment.Beach:
                GenerateButtons(9, 11);
                break;
            case FishingEnvironmentHandler.eFishingEnvironment.DeepSea:
                GenerateButtons(12, 14);
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Escape does the same as the GoBack button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
            _ScreenHandler.LoadScreen("GamePlayCanvas");

        }
    }
    public override void OnClickedEvent(Transform mSelectedButton)
    {
        base.OnClickedEvent(mSelectedButton);
        switch (mSelectedButton.name)
        {
            case "GoBack":
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
                _ScreenHandler.LoadScreen("GamePlayCanvas");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Destroys cards from MinLength up to, but not including, MaxLength, then empties the whole
    /// list. Entries outside that range leave the list, but their objects remain.
    /// </summary>
    public void ClearButtons(int MinLength,int MaxLength)
    {
        for (int i = MinLength; i < MaxLength; i++)
        {
            Destroy(buttonsList[i].gameObject);
        }
        buttonsList.Clear();
    }
    /// <summary>
    /// buttonIndex is 1-based. For example, 3 works on buttonsList[2] and stores 3 under
    /// "ReelUnLock3". Child 1 becomes visible, and a listener is added to it so that its next click
    /// goes to OnClick2.
    /// </summary>
    public void OnClick(int buttonIndex)
    {
       AudioHandler.Instace.GetComponent<AudioSource>().PlayOneShot(AudioHandler.Instace._Clips[8]);
        buttonsList[buttonIndex-1].transform.GetChild(0).gameObject.SetActive(false);
        buttonsList[buttonIndex-1].transform.GetChild(1).gameObject.SetActive(true);       
        buttonsList[buttonIndex-1].transform.GetChild(2).gameObject.SetActive(false);
        buttonsList[buttonIndex-1].transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() => OnClick2(buttonIndex));
        PlayerPrefs.SetInt("ReelUnLock"+buttonIndex, buttonIndex);
    }
    /// <summary>
    /// Requires "ReelSelectedNumber" to already hold a valid 1-based card number. The previous
    /// selection returns to child 1, the new card shows only child 2, and then the selection is
    /// saved and the cast event fires.
    /// </summary>
    public void OnClick2(int buttonIndex)
    {
        AudioHandler.Instace.GetComponent<AudioSource>().PlayOneShot(AudioHandler.Instace._Clips[8]);
        buttonsList[PlayerPrefs.GetInt("ReelSelectedNumber") - 1].transform.GetChild(1).gameObject.SetActive(true);
        buttonsList[PlayerPrefs.GetInt("ReelSelectedNumber") - 1].transform.GetChild(2).gameObject.SetActive(false);
        buttonsList[buttonIndex - 1].transform.GetChild(0).gameObject.SetActive(false);
        buttonsList[buttonIndex - 1].transform.GetChild(1).gameObject.SetActive(false);
        buttonsList[buttonIndex - 1].transform.GetChild(2).gameObject.SetActive(true);
        PlayerPrefs.SetInt("ReelSelectedNumber", buttonIndex);
        GamePlayScreen._Instance.CastButtonEvent();
    }
    /// <summary>
    /// Swaps each position i with a random one. The int Range excludes its maximum, so with Count
    /// 5, i runs 0 to 3 and rnd falls in 0 to 3, and the last entry never moves.
    /// </summary>
    public void Shuffle()
    {
        for (int i = 0; i < FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList.Count-1; i++)
        {
            rnd = UnityEngine.Random.Range(0, FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList.Count-1);
            tempGO = _Fishes[rnd];
            _Fishes[rnd] = _Fishes[i];
            _Fishes[i] = tempGO;
        }
    }

    public void GenerateButtons(int MinLenght, int MaxLength)
    {
        
        // A flag value of 1 records a new order from the fish list, and any other value, including
        // the default 0, rebuilds from the saved order. Setting the flag to 2 afterwards sends
        // later calls down the rebuild path.
        if (PlayerPrefs.GetInt("FirstClickedObjective"+(int)FishingEnvironmentHandler.instance._eFishingEnvironment) == 1)
        {
            for (int i = MinLenght; i < FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList.Count; i++)
            {
                // Only regular fish get cards, and the next check also excludes fish that have a
                // SpecialFishHandler.
                if (FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].Fish.GetComponent<FishHandler>()._FishType == eFishType.Fish)
                {
                    if (FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].Fish.GetComponent<SpecialFishHandler>() == null)
                    {
                        GameObject button = Instantiate(buttonPrefab);
                        button.transform.SetParent(panelToAttachButtonsTo, false);
                        // This numbering is the fish list position, not the card position. If only
                        // fish 0 and 2 qualify, the cards are named "1" and "3" but sit at
                        // buttonsList[0] and [1].
                        int buttonIndex = i + 1;
                        button.name = buttonIndex + "";
                        TempFishes[buttonIndex-1] = Instantiate(FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[buttonIndex - 1].ObjectiveFish);
                        // Copies the prefab's name onto the instance so it drops the "(Clone)"
                        // suffix that Instantiate adds. Later name matches depend on this.
                        TempFishes[buttonIndex-1].name = FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[buttonIndex - 1].ObjectiveFish.name;
                        button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = TempFishes[buttonIndex - 1].name;
                        button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text.Replace("_", " ");
                        // Removing the movement script keeps the preview still.
                        Destroy(TempFishes[buttonIndex-1].GetComponent<FishMovement>());
                        SetLayerRecursively(TempFishes[buttonIndex - 1], 12);
                        TempFishes[buttonIndex-1].layer = 12;
                        // The model sits inside card child 2, scaled 150 times, with its first
                        // child's rotation reset and centred.
                        TempFishes[buttonIndex - 1].transform.parent = button.transform.GetChild(2).transform;
                        TempFishes[buttonIndex - 1].transform.localScale = Vector3.one * 150;
                        TempFishes[buttonIndex - 1].transform.GetChild(0).localEulerAngles = Vector3.zero;
                        TempFishes[buttonIndex - 1].transform.localPosition = Vector3.zero;
                        buttonsList.Add(button);
                        // Adds to the in-memory order the fish name read through the card's
                        // ObjectiveType, at the same position as the card.
                        objectivesOrderhandler._instance._ObjectiveList[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._ObjectiveNames.Add(button.GetComponent<ObjectiveType>().FishParent.transform.GetChild(0).name);
                        // Key is environment index then card position concatenated, e.g. environment
                        // 2, card 3 gives "CurrentEnvironmentObjectives23".
                        PlayerPrefs.SetString("CurrentEnvironmentObjectives" +(int)FishingEnvironmentHandler.instance._eFishingEnvironment+(buttonsList.Count - 1), button.GetComponent<ObjectiveType>().FishParent.transform.GetChild(0).transform.name);
                    }

                }

            }
            PlayerPrefs.SetInt("FirstClickedObjective" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment,2);
            // The saved length matches the number of cards built.
            PlayerPrefs.SetInt("CurrentEnvironMentObjectiveLength" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment, buttonsList.Count);
        }
        else
        {
            // Each saved position j is matched against the fish list by ObjectiveFish name. The
            // position count comes from the in-memory name list, not from the saved length.
            for (int j = 0; j < objectivesOrderhandler._instance._ObjectiveList[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._ObjectiveNames.Count; j++)
            {
                for (int i = 0; i < FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList.Count; i++)
                {
                    if (FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].ObjectiveFish != null)
                    {
                        if (PlayerPrefs.GetString("CurrentEnvironmentObjectives"+ (int)FishingEnvironmentHandler.instance._eFishingEnvironment + j) ==
                            FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].ObjectiveFish.name)
                        {

                            if (FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].Fish.GetComponent<SpecialFishHandler>() == null)
                            {
                             
                                GameObject button = Instantiate(buttonPrefab);
                                button.transform.SetParent(panelToAttachButtonsTo, false);
                                // In this path, the card number is the saved position plus one,
                                // not the fish list position.
                                int buttonIndex = j + 1;
                                button.name = buttonIndex + "";                        
                                TempFishes[buttonIndex-1] = Instantiate(FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].ObjectiveFish);
                                TempFishes[buttonIndex-1].name = FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].ObjectiveFish.name;
                                button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = TempFishes[buttonIndex-1].name;
                                button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text.Replace("_", " ");
                                Destroy(TempFishes[buttonIndex-1].GetComponent<FishMovement>());
                                SetLayerRecursively(TempFishes[buttonIndex-1], 12);
                                TempFishes[buttonIndex-1].layer = 12;
                                TempFishes[buttonIndex - 1].transform.parent = button.transform.GetChild(2).transform;
                                TempFishes[buttonIndex - 1].transform.localScale = Vector3.one * 150;
                                TempFishes[buttonIndex - 1].transform.GetChild(0).localEulerAngles = Vector3.zero;
                                TempFishes[buttonIndex -1].transform.localPosition = Vector3.zero;

                                buttonsList.Add(button);



                            }
                        }
                    }

                }
            }
        }
    }
    /// <summary>
    /// Builds a card for the fish whose ObjectiveFish has this name, then appends the last card's
    /// fish name to the order and rewrites every saved position. For example, collecting A from
    /// [A,B,C] gives [B,C,A], saved at positions 0, 1 and 2.
    /// </summary>
    public void GenerateIndividualFish(string fishName)
    {
        for (int i = 0; i < FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList.Count; i++)
        {
            if (fishName != null)
            {
                if (FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].ObjectiveFish != null)
                {
                    if (FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].ObjectiveFish.name == fishName)
                    {

                        GameObject button = Instantiate(buttonPrefab);
                        button.transform.SetParent(panelToAttachButtonsTo, false);
                        GameObject fish = Instantiate(FishGenerator._Insatnce._Environments[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._FishesList[i].ObjectiveFish);
                        // The model is placed under the panel here and moved into card child 2 a
                        // few steps later.
                        fish.transform.SetParent(panelToAttachButtonsTo, false);
                        fish.name = fishName;
                        button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = fishName;
                        button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text.Replace("_", " ");
                        Destroy(fish.GetComponent<FishMovement>());
                        SetLayerRecursively(fish, 12);
                        fish.layer = 12;
                        fish.transform.parent = button.transform.GetChild(2).transform;
                        fish.transform.localScale = Vector3.one * 150;
                        fish.transform.GetChild(0).localEulerAngles = Vector3.zero;
                        fish.transform.localPosition = Vector3.zero;
                        buttonsList.Add(button);
                    }
           
                }
          
            }
        }
        // Reads the last card in buttonsList. If no fish matched, that is an older card, and if
        // the list is empty the call throws.
        objectivesOrderhandler._instance._ObjectiveList[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._ObjectiveNames.Add(buttonsList[buttonsList.Count -1].GetComponent<ObjectiveType>().FishParent.transform.GetChild(0).name);
        PlayerPrefs.SetInt("CurrentEnvironMentObjectiveLength" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment, buttonsList.Count);
        for (int j = 0; j < objectivesOrderhandler._instance._ObjectiveList[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._ObjectiveNames.Count; j++)
        {
            PlayerPrefs.SetString("CurrentEnvironmentObjectives"+ (int)FishingEnvironmentHandler.instance._eFishingEnvironment+ j, objectivesOrderhandler._instance._ObjectiveList[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._ObjectiveNames[j]);
        }


    }
    /// <summary>
    /// GetComponentsInChildren includes the object itself and any inactive descendants, so the
    /// whole hierarchy gets the layer.
    /// </summary>
    public static void SetLayerRecursively(GameObject go, int layerNumber)
    {
        foreach (Transform trans in go.GetComponentsInChildren<Transform>(true))
        {
            trans.gameObject.layer = layerNumber;
        }
    }
}
