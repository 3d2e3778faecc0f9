/*
 * Picks one fish type per turn by weighted random choice from a list of per-turn fish sets,
 * stepping through the sets in order. The position in that list is kept in PlayerPrefs under
 * "SampleCounter", so the sequence continues across sessions.
 */
using System.Collections.Generic;
using UnityEngine;

public class FishMathEditor : MonoBehaviour 
{
	public List<FishAvailableInTurn>	_FishesInThisLevel;
	private int	miProbabilityForCurrentSample;
	private FishAvailableInTurn	mFishesAvailbleForCurrentSample;
	private int iLooper;
	private int iTotalProbabilityOfFishes;
	private int iChoosenFishIndex;
	/// <summary>
	/// Writing the level's set count wraps the stored counter back to 0, so the index cycles
	/// 0..Count-1.
	/// </summary>
	private int _CurrentSample
	{
		get{return PlayerPrefs.GetInt("SampleCounter");}
		set{PlayerPrefs.SetInt("SampleCounter",value);
			if(PlayerPrefs.GetInt("SampleCounter") == _FishesInThisLevel.Count)
			{PlayerPrefs.SetInt("SampleCounter",0);}}
	}
	public void SetForFirstTimeLauch()
	{
		_CurrentSample=0;
	}
	public eFishType GetFishForThisTurn()
	{
		mFishesAvailbleForCurrentSample = _FishesInThisLevel [_CurrentSample];
		iTotalProbabilityOfFishes = 0;
		iChoosenFishIndex = 0;
		 for (iLooper = 0; iLooper < mFishesAvailbleForCurrentSample._FishesList.Count; iLooper++)
		{
			iTotalProbabilityOfFishes += mFishesAvailbleForCurrentSample._FishesList [iLooper]._FishProbablity;
		}
		 // The integer Random.Range excludes its upper bound. For weights 3,5,2 (total 10) and a
		 // roll of 6: 6<3 fails, the roll drops to 3, 3<5 picks index 1. If no entry matches,
		 // index 0 is used.
		 miProbabilityForCurrentSample = Random.Range(0,iTotalProbabilityOfFishes);
		 for (iLooper = 0; iLooper < mFishesAvailbleForCurrentSample._FishesList.Count; iLooper++)
		{
		 	if (miProbabilityForCurrentSample < mFishesAvailbleForCurrentSample._FishesList [iLooper]._FishProbablity) 
			{
				iChoosenFishIndex = iLooper;
				break;
			}
			miProbabilityForCurrentSample -= mFishesAvailbleForCurrentSample._FishesList [iLooper]._FishProbablity;
		}
		_CurrentSample++;

		return mFishesAvailbleForCurrentSample._FishesList[iChoosenFishIndex]._FishType;
	}
}
[System.Serializable]
public class FishAvailableInTurn
{
	public List<FishElement> _FishesList;
}
