using UnityEngine;

/// <summary>
/// Picks the next fish to spawn for the current environment by weighted chance.
/// </summary>
public class ProbabilityOfGeneration : MonoBehaviour
{
    int _dropRarity;
    public static ProbabilityOfGeneration Instance;
    public GameObject _CurrentFish;
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    int ItemWeight = 0;
    public void GenerationOfFishes()
    {
        ItemWeight = 0;
        _CurrentEnvironMent = (int)FishingEnvironmentHandler.instance._eFishingEnvironment;
        // Before FirstLaunchFishGeneration is set, the first fish in the list is always chosen.
        if ( PlayerPrefs.GetInt("FirstLaunchFishGeneration") == 0)
        {
            _CurrentFish = FishGenerator._Insatnce._Environments[_CurrentEnvironMent]._FishesList[0].Fish;
        }
        else
        {
            ProbablityOfGeneration();
        }
      
    }
    int _CurrentEnvironMent;
    void ProbablityOfGeneration()
    {
    
        for (int i = 0; i < FishGenerator._Insatnce._Environments[_CurrentEnvironMent]._FishesList.Count; i++)
        {
            // loop through all items in the item array to get it's probability
            _dropRarity = FishGenerator._Insatnce._Environments[_CurrentEnvironMent]._FishesList[i].MaxProbablity - FishGenerator._Insatnce._Environments[_CurrentEnvironMent]._FishesList[i].MinProbablity;

      
            ItemWeight += _dropRarity;
        }
        // Range excludes ItemWeight, so RandItem lies in 0 to ItemWeight - 1.
        int RandItem = Random.Range(0, ItemWeight);

    
        for (int i = 0; i < FishGenerator._Insatnce._Environments[_CurrentEnvironMent]._FishesList.Count; i++)
        {
            //get the raririty Value of the Item
            _dropRarity = FishGenerator._Insatnce._Environments[_CurrentEnvironMent]._FishesList[i].MaxProbablity - FishGenerator._Insatnce._Environments[_CurrentEnvironMent]._FishesList[i].MinProbablity;

         
            // A weight of w covers w values, so a fish of weight 0 is never chosen; if no fish
            // matches, _CurrentFish keeps its previous value.
            if (RandItem < _dropRarity)
            {
                _CurrentFish = FishGenerator._Insatnce._Environments[_CurrentEnvironMent]._FishesList[i].Fish;
       
                break;
            }
            else
                RandItem -= _dropRarity;
        }
    }
}
