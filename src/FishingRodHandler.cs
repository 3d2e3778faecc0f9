/*
 * Drives the fishing rod through a cast. It readies the rod animator, spends a stored hook and
 * starts the countdown. It then plays the throw, picks a cast distance from the power bar and
 * flies the hook to that point. When the hook lands, it triggers zoom-out, fishing, a splash and a
 * sound through GameHandler and AudioHandler, and PickUpFish later removes the rope and detaches
 * the hook. A static instance set in Awake lets other components, such as FlyingHookThread, read
 * its flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CAnimationFramework.CAction;
using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;

public class FishingRodHandler : MonoBehaviour {
	#region Fields

	/// <summary>
	/// Holds the current stage: ThrowHook sets Throwing and PickUpFish sets Picking.
	/// </summary>
	public eFishingRodState _FishingRodState;
	[SerializeField]
	Transform _IdleHook; // will be used to store the idle
	public Transform _FlyingHook; // used to move when user throw the hook into the water
	[SerializeField]
	Transform _HookTarget; // Hook will move towards this object till it reach there

	[SerializeField]
	Transform   LineAnimation;
	
	CActionSet  mThrowAction;

	[SerializeField]
	GameObject _WaterSplash;
    public Animator _animator_RodAnimationController;
    public const string _str_RodStateParameter = "RodState";

	public GameObject _HoldTip;
    public GameObject RodRenderer;
		public GameObject BaitRenderer;
       public  Material[] Rodmaterials;
       public  Material[] baitmaterials;
    #endregion

    #region Static Fields

    public static FishingRodHandler _instance;

    #endregion

    #region Other Variables

    public GameObject HookRenderer;
    public GameObject Baitrenderer;
    public GameObject Stike;
    
    public bool _hasThrown;
    public bool _CanSearchForFish = false;

    float Timer;

    #endregion
    
    void Awake() {
		_instance = this;
	}

    /// <summary>
    /// To get the rod in the Throw state
    /// </summary>
	public void GetReadyToThrowHook() {
        _animator_RodAnimationController.enabled = true;
        _animator_RodAnimationController.SetInteger(_str_RodStateParameter, (int)eFishingRodState.ReadyToThrow);
        SwapThreads();
    }

    /// <summary>
    /// Hides the idle hook line and switches the canvas to casting selection. A hook from the
    /// stored HookCount is spent, and the countdown started, only when the count is above zero. The
    /// timer and coins display are hidden either way.
    /// </summary>
    public void SwapThreads()
    {
        _IdleHook.gameObject.SetActive(false);
        GuiHandler.instance.s_GamePlayCanvas.SetToCastingSelection ();
        if(PlayerPrefs.GetInt("HookCount")>0)
		{
			PlayerPrefs.SetInt("HookCount", PlayerPrefs.GetInt("HookCount")-1);
			GamePlayScreen._Instance.HookCount.GetComponent<Text>().text=PlayerPrefs.GetInt("HookCount")+"";
			TimerScript.Instance.StartCoundownTimer();
		} 
		GamePlayScreen._Instance.Timer.SetActive(false);
		GamePlayScreen._Instance.CoinsHolder.SetActive(false);
    }

    /// <summary>
    /// Runs as a coroutine, so it must be started with StartCoroutine. After 0.5 s it shows the
    /// line animation and sets the target depth from the power bar fill: below 0.35 gives z 400,
    /// above 0.65 gives z 300, and anything else gives z 350, so a fill of 0.5 lands at 350. After
    /// another 1.1 s the real rope replaces the line animation and the hook is sent to the target.
    /// </summary>
    public IEnumerator ThrowHook() {
		_animator_RodAnimationController.speed = 1;
		_FishingRodState = eFishingRodState.Throwing;
		_animator_RodAnimationController.SetInteger(_str_RodStateParameter, (int)eFishingRodState.Throwing);
		
		_FlyingHook.GetChild(0).transform.gameObject.SetActive(false);
        HookRenderer.GetComponent<MeshRenderer>().enabled = false;
        Baitrenderer.GetComponent<MeshRenderer>().enabled = false;

        yield return new WaitForSeconds(0.5f);
        LineAnimation.gameObject.SetActive(true);

        if (GamePlayScreen._Instance.PointBar.GetComponent<Image>().fillAmount < 0.35)
        {
            _HookTarget.position = new Vector3(_HookTarget.position.x, _HookTarget.position.y, 400);
			LineAnimation.transform.localEulerAngles = new Vector3(35, 2, -12);
        }
        else if (GamePlayScreen._Instance.PointBar.GetComponent<Image>().fillAmount > 0.65)
        {
            _HookTarget.position = new Vector3(_HookTarget.position.x, _HookTarget.position.y, 300);
			LineAnimation.transform.localEulerAngles = new Vector3(35, 3.5f, -12);
        }
        else
        {
            _HookTarget.position = new Vector3(_HookTarget.position.x, _HookTarget.position.y, 350);
			LineAnimation.transform.localEulerAngles = new Vector3(35, 2, -12);
        }

		yield return new WaitForSeconds(1.1f);

		LineAnimation.gameObject.SetActive(false);
		_FlyingHook.GetChild(0).transform.gameObject.SetActive(true);
		_FlyingHook.gameObject.SetActive(true);
		_FlyingHook.GetComponent<FlyingHookThread>().BuildRope();
		HookRenderer.GetComponent<MeshRenderer>().enabled = true;
		FlyHookToTarget ();

	}

	/// <summary>
	/// Stops any earlier throw action so that it no longer drives the hook. It then snaps the hook
	/// to the target and runs a 1/1000 s move there, so the completion callback fires almost at
	/// once.
	/// </summary>
	void FlyHookToTarget() {
		if(mThrowAction != null) {
			mThrowAction.Stop();
		}
		_FlyingHook.transform.position = _HookTarget.position;
		
		CMoveTo lMoveAction = CMoveTo.Move(_FlyingHook, _HookTarget.position, 1/1000f, false);
		CSpawnAction lSpawnAction = CSpawnAction.SpawnWithActions(lMoveAction);
		mThrowAction = CActionSet.CreateAndRunWithMainAction(lSpawnAction, OnHookReachingTargetPosition, eActionUpdateMode.Update_FPSIndependant);
	}

    private void Update()
    {
        if(_CanSearchForFish){
        }
    }

    /// <summary>
    /// Called by the action set when the move ends. It stops the action, spawns the splash and
    /// places the water ripple at the hook's landing position.
    /// </summary>
    void OnHookReachingTargetPosition() {
		mThrowAction.Stop();
        
		GameHandler.instance.ZoomOutSlow();
		GameHandler.instance.InvokeFishing();
		
		Vector3 pos = _FlyingHook.position;
		Instantiate(_WaterSplash, pos, Quaternion.identity);
       
        // Plays clip index 11, so AudioHandler's _Clips must hold at least 12 entries.
        AudioHandler.Instace.GetComponent<AudioSource>().PlayOneShot(AudioHandler.Instace._Clips[11]);
        GameHandler.instance.WaterRippleEffect.transform.position = pos;
    }

    #region GetThrownHook
    /// <summary>
    /// This method will give the thrown Hook
    /// </summary>
    public GameObject GetThrownHook() {
        // Transform.Find returns null when no child has that name, so the hook must keep a direct
        // child named hookPArent.
        return _FlyingHook.Find("hookPArent").gameObject;
    }
    #endregion

    #region PickupFish

    public void PickUpFish( ) {

        _FishingRodState = eFishingRodState.Picking;
		_FlyingHook.GetComponent<FlyingHookThread>().DestroyRope();
		// Unparenting keeps the hook's world position while freeing it from the rod's hierarchy.
		_FlyingHook.parent=null;
      
    }
	#endregion

    #region Rod And Bait Selection
    public void Rods()
    {
      
        // The stored selection is treated as 1-based, so a value of 1 picks Rods[0].
        int i = PlayerPrefs.GetInt("RodSelectedNumber")-1;
        RodRenderer.GetComponent<SkinnedMeshRenderer>().material.mainTexture = GameHandler.instance.Rods[i];
        switch (i)
        {
            case 0: 
            {          
                break;
            }
            case 1:
            {


                break;
             }
            case 2:
            {


                break;
            }
            case 3: 
            {
                break;
            }
            case 4:
            { 
                break;
            }
            case 5: 
            {

                break;
            }
        }       
    }

    public void Baits()
    {
        int i = PlayerPrefs.GetInt("BiteSelectedNumber")-1;

        switch (i)
        {
            case 0:
            {
                break;
            }

            case 1:
            {


                break;
            }
            case 2:
            {


                break;
            }
            case 3:
            {
                break;
            }
            case 4:
            {
                break;
            }
            case 5:
            {

                break;
            }
        }
    }
    #endregion
   
}
