/*
 * Fills a panel with one button for each fish of the chosen environment that has a 2D sprite,
 * reading the list from the FishGenerator singleton when the component starts. Each button shows
 * the sprite and the name and flags special fish. It looks unlocked only when PlayerPrefs holds 1
 * under FishBook plus the fish name; otherwise the sprite is drawn black and the name is hidden.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class FishBookHandler : MonoBehaviour
{
	public int FishEnvironMentId;

	public GameObject buttonPrefab;

	public RectTransform panelToAttachButtonsTo;

	public List<GameObject> buttonsList = new List<GameObject>();

	public GameObject[] _Fishes= new GameObject[20];

	// Use this for initialization
	void Start ()
	{
		_Fishes = new GameObject[20];
		FishGeneration ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void FishGeneration()
	{
		for(int i =0; i < FishGenerator._Insatnce._Environments[FishEnvironMentId]._FishesList.Count; i++)
		{
			if (FishGenerator._Insatnce._Environments [FishEnvironMentId]._FishesList [i].Fish2d != null)
			{
				GameObject button = Instantiate (buttonPrefab);
				button.transform.SetParent (panelToAttachButtonsTo, false);

				// Names are 1-based list positions, so i = 0 gives button "1"; fish without a
				// sprite are skipped but keep their number, so the names can have gaps.
				int CurrentFish = i + 1;
				button.name = CurrentFish +(string.Empty);
				button.transform.GetChild (0).GetComponent <Image> ().sprite = FishGenerator._Insatnce._Environments [FishEnvironMentId]._FishesList [i].Fish2d;
				// Underscores in the object name become spaces, so Big_Fish shows as Big Fish.
				button.transform.GetChild (2).GetComponent <Text> ().text = FishGenerator._Insatnce._Environments[FishEnvironMentId]._FishesList[CurrentFish - 1].ObjectiveFish.name.Replace("_"," ");
				if (FishGenerator._Insatnce._Environments [FishEnvironMentId]._FishesList [i].ObjectiveFish.GetComponent <SpecialFishHandler> () != null)
				{
					button.transform.GetChild (3).gameObject.SetActive (true);
				}

                buttonsList.Add(button);

                if ( PlayerPrefs.GetInt("FishBook" + FishGenerator._Insatnce._Environments[FishEnvironMentId]._FishesList[CurrentFish - 1].ObjectiveFish.name) == 1)
				{
					button.transform.GetChild (1).gameObject.SetActive (false);
					button.transform.GetChild (2).GetComponent <Text> ().color = new Color (1, 1, 1, 1);
					button.transform.GetChild (0).GetComponent <Image> ().color = new Color (1, 1, 1, 1);
				}
				else
				{
					button.transform.GetChild (2).GetComponent <Text> ().color = new Color (1, 1, 1, 0);
					button.transform.GetChild (0).GetComponent <Image> ().color = new Color (0, 0, 0, 1);

				}
			}
		}
	}

	public static void SetLayerRecursively(GameObject go, int layerNumber)
	{
		// GetComponentsInChildren includes go itself and, with true, inactive children too.
		foreach (Transform trans in go.GetComponentsInChildren<Transform>(true)) 
		{
			trans.gameObject.layer = layerNumber;
		}
	}
}
