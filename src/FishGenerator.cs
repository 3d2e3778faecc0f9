/*
 * Spawns the fish chosen by ProbabilityOfGeneration at the fishing hook and keeps references to it
 * and its FishHandler for later lookups. CreateFish rolls a weight within the prefab's limits,
 * scales the fish by weight band, places it beside the hook under the hook's parent, and moves it
 * and all its children to layer 4. A static reference set in Awake lets other code reach the
 * generator.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using System.Collections.Generic;
using Object = System.Object;

public class FishGenerator : MonoBehaviour {
	[SerializeField]
	FishMathEditor mFishingLevelEditor;
	[SerializeField]
	FishesList mCurrentFishObj;
	public GameObject mFishGenerated;

	FishHandler      mCurrentFishHandler;
	public  static FishGenerator _Insatnce;
	public  List<EnvironMent>    _Environments;
	GameObject _CurrentSelectedObject;
	// Use this for initialization
	void Awake()
	{
		_Insatnce = this;
	}
	FishesList SelectFish()
	{
		return mCurrentFishObj;
	}

    
    
    #region CreateFish
    public void  CreateFish(Transform mHookTransform) {
       
		ProbabilityOfGeneration.Instance.GenerationOfFishes();
        
        mFishGenerated = Instantiate(ProbabilityOfGeneration.Instance._CurrentFish);
        // Copies the prefab name so the instance does not keep Unity's "(Clone)" suffix.
        mFishGenerated.name = ProbabilityOfGeneration.Instance._CurrentFish.name;
		  mFishGenerated.GetComponent<FishHandler>().weightofFish = Random.Range (mFishGenerated.GetComponent<FishHandler>().MinWieght, 
			  mFishGenerated.GetComponent<FishHandler>().MaxWeight);
		// Weights under 10 keep scale 1, weights between 10 and 20 get 1.15, and weights above 20
		// get 1.35. A weight of exactly 10 or 20 matches no branch and keeps the prefab's own
		// scale.
		if (mFishGenerated.GetComponent<FishHandler>().weightofFish < 10)
		{
			mFishGenerated.transform.localScale = Vector3.one;
        }
		else if (mFishGenerated.GetComponent<FishHandler>().weightofFish > 10 && mFishGenerated.GetComponent<FishHandler>().weightofFish < 20)
		{
			mFishGenerated.transform.localScale = new Vector3(1.15f,1.15f,1.15f);
		}
		else if (mFishGenerated.GetComponent<FishHandler>().weightofFish > 20)
		{
			mFishGenerated.transform.localScale = new Vector3(1.35f,1.35f,1.35f);
		}

        
        // The fish is deactivated while it is moved, rotated and reparented, then activated again
        // at its new place.
        mFishGenerated.SetActive (false);
        mFishGenerated.transform.position = mHookTransform.position - Vector3.one * 0.2f;
        mFishGenerated.transform.eulerAngles = new Vector3(0, 90, 0);
        mFishGenerated.transform.SetParent(mHookTransform.parent);
        mFishGenerated.SetActive (true);

        mCurrentFishHandler = mFishGenerated.GetComponent<FishHandler>();

        SetLayerRecursively(mFishGenerated, 4);
    }

    #endregion
    
    
    /// <summary>
    /// This Method will return the Fish Generated
    /// </summary>

    public GameObject GetCurrentGeneratedFishObject() {
		return mFishGenerated;
	}

	/// <summary>
	/// This Method will return the Fish Handler of Generated Fish
	/// </summary>
	
	public FishHandler GetCurrentFishHandler()
    {
        return mCurrentFishHandler;
    }

    #region Used To Set the Layers
    public static void SetLayerRecursively(GameObject go, int layerNumber)
    {
        // Passing true includes inactive children, and the result also holds go's own transform,
        // so the root gets the layer too.
        foreach (Transform trans in go.GetComponentsInChildren<Transform>(true))
        {
            trans.gameObject.layer = layerNumber;
        }
    }
    #endregion
    
}

[Serializable]
public class FishObj {
	public eFishType _Type;
	public GameObject _Fish;
}
