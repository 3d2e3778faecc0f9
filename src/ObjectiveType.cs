/*
 * Runs one objective card. Its fish is the first child of FishParent, and its PlayerPrefs keys
 * combine that fish's objective environment index with the fish name. The first time a fish is
 * seen, it gets a random maximum weight and a 50-coin reward. The objective type is then rolled at
 * random or restored from storage, and the collect button appears once the objective is met.
 * Collecting pays the current reward, raises the reward and the count target, clears progress, and
 * asks ObjectiveHandler to rebuild this fish as a new card at the end of the order before
 * destroying this one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveType : UiManager {
    /// <summary>
    /// CountType is met when the stored catch count reaches its target, and WeightType when the
    /// stored weight flag equals 1.
    /// </summary>
    public enum Objective
    {
        CountType,
        WeightType
    }

    public Objective _Objective;

    public GameObject _Text;


    public GameObject FishParent;

    public GameObject GetcoinsBtn;
    public GameObject CoinsTextbg;
    public GameObject CoinsText;

    /// <summary>
    /// Cached in Start, so OnClickedEvent only works once Start has run.
    /// </summary>
    GameObject _Fish;

    public GameObject RearFishLogo;

    /// <summary>
    /// Each card's Start overwrites this, so it refers to the most recently started card.
    /// </summary>
    public static ObjectiveType _instance;


    // Start is called before the first frame update
    void Start() {
        Init();
        _instance = this;
        _Fish = FishParent.transform.GetChild(0).gameObject;
        if (_Fish.GetComponent<SpecialFishHandler>() != null)
        {
            RearFishLogo.SetActive(true);
        }
        // Each "FirstLaunch" flag makes its setup run once per fish. Because the int Range
        // excludes its maximum, a MaximumWeight of 30 gives 1 to 29.
        if (PlayerPrefs.GetInt("CurrentMaxweightFirstLaunch" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) == 0)
        {
            int RandomMaxWeight = UnityEngine.Random.Range(1, (int)_Fish.GetComponent<fishObjective>().MaximumWeight);
            PlayerPrefs.SetInt("CurrentMaxweight" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, RandomMaxWeight);
            PlayerPrefs.SetInt("CurrentMaxweightFirstLaunch" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 1);
        }
        if (PlayerPrefs.GetInt("CurrentMaxCoinsValueFirstLaunch" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) == 0)
        {
            PlayerPrefs.SetInt("CurrentMaxCoinValue" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 50);
            PlayerPrefs.SetInt("CurrentMaxCoinsValueFirstLaunch" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 1);
        }
        // On first sight the objective is rolled. After that, a "RandomObject" value of 1 restores
        // the saved type, and 0, which collecting sets, rolls a new one.
        if (PlayerPrefs.GetInt("ObjectiveFish" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) == 0)
        {
            RandomObjective();
            PlayerPrefs.SetInt("ObjectiveFish" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 1);
        }
        else
        {
            if(PlayerPrefs.GetInt("RandomObject" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) == 1)
            {
                PreviousObjective();
            }
            else
            {
                RandomObjective();
            }
           
        }
        // Met by FishCaughtPanel's rule: the catch count has reached its target, or the weight was beaten.
        if (_Objective == Objective.CountType ? PlayerPrefs.GetInt("CountType" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) >= PlayerPrefs.GetInt("CurrentMaxCountType" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) : PlayerPrefs.GetInt("WeightType" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) == 1)
        {
            GetcoinsBtn.SetActive(true);
            // Records that the button was enabled. The else branch leaves this stored value
            // unchanged.
            PlayerPrefs.SetInt("GetcoinsBtnEnabled" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 1);
        }
        else
        {
            GetcoinsBtn.SetActive(false);
        }
        CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentMaxCoinValue" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) + " Coins";
    }

    public void IntialConditions()
    {
        
    }
    /// <summary>
    /// A stored type of 1 gives a count objective and 2 a weight objective. Any other value leaves
    /// _Objective and the label as they were.
    /// </summary>
    void PreviousObjective()
    {
        if (PlayerPrefs.GetInt("ObjectiveTypeofFish" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) == 1)
        {
            _Objective = Objective.CountType;
            _Text.GetComponent<Text>().text = "Catch Fishes";
        }
        else if (PlayerPrefs.GetInt("ObjectiveTypeofFish"+ (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) == 2)
        {
            _Objective = Objective.WeightType;
            _Text.GetComponent<Text>().text = "Catch Fish Weight more than 20lbs";
        }
    }
    int RandomValue;
    void RandomObjective()
    {
        // The int Range gives 0 to 9, so values 0 to 4 choose a count objective, an even split.
        RandomValue = Random.Range(0, 10);
        if (RandomValue < 5)
        {
            _Objective = Objective.CountType;
            _Text.GetComponent<Text>().text = "Catch Fishes";
            PlayerPrefs.SetInt("ObjectiveTypeofFish"+ (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment+ _Fish.name, 1);
        }
        else
        {
            _Objective = Objective.WeightType;
            _Text.GetComponent<Text>().text = "Catch Fish Weight more than 20lbs";
            PlayerPrefs.SetInt("ObjectiveTypeofFish"+ (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 2);
        }
        // Marks the roll as stored, so the next Start restores this objective.
        PlayerPrefs.SetInt("RandomObject"+ (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 1);
    }
    public override void OnClickedEvent(Transform mSelectedButton)
    {
        base.OnClickedEvent(mSelectedButton);
        switch (mSelectedButton.name)
        {
            case "GetCoins":
              
                // For a count objective, progress resets to 0 and the target rises. For example, a
                // target of 5 with IncrementCatchCount 3 becomes 8.
                if(PlayerPrefs.GetInt("ObjectiveTypeofFish" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) == 1)
                {
                    PlayerPrefs.SetInt("CountType" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name,0);
                    PlayerPrefs.SetInt("CurrentMaxCountType"+ (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, PlayerPrefs.GetInt("CurrentMaxCountType" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) + _Fish.GetComponent<fishObjective>().IncrementCatchCount);             
                 }
                else
                {
                }
                // The flag is read under the current fishing environment's index but cleared under
                // the fish's objective environment index.
                if(PlayerPrefs.GetInt("WeightType" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment  + _Fish.name) == 1)
                {
                    PlayerPrefs.SetInt("WeightType" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 0);
                }
               
                // Pays the reward before it is raised. With 50 and CoinsValueForObjectives 25,
                // this pays 50 and the next reward is 75.
                PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") + PlayerPrefs.GetInt("CurrentMaxCoinValue" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name));
                PlayerPrefs.SetInt("RandomObject" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 0);
                PlayerPrefs.SetInt("GetcoinsBtnEnabled" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, 0);
                PlayerPrefs.SetInt("CurrentMaxCoinValue" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name, PlayerPrefs.GetInt("CurrentMaxCoinValue" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment + _Fish.name) + _Fish.GetComponent<fishObjective>().CoinsValueForObjectives);
                PlayerPrefs.SetInt("CollectObjectIndicator" + (int)_Fish.GetComponent<fishObjective>()._FishObjectiveEnvironment, 0);
                // Removes the first occurrence of the name. GenerateIndividualFish then appends it
                // again, moving the fish to the end of the order.
                objectivesOrderhandler._instance._ObjectiveList[(int)FishingEnvironmentHandler.instance._eFishingEnvironment]._ObjectiveNames.Remove(_Fish.name);
                ObjectiveHandler.instance.GenerateIndividualFish(_Fish.name);
                // The card is destroyed at once rather than at the end of the frame.
                DestroyImmediate(this.gameObject);

                break;
            default:
                break;
        }
    }

    void OnDestroy()
    {
    }


    // Update is called once per frame
    void Update() {
    }
}
