/*
 * Slides a UI object with iTween between two local positions. When enabled, it records its current
 * spot as Source and moves to Destination after StartDelay. When another script sets
 * _CanTransisitonsHappen, it moves back to Source after the same delay.
 */
using UnityEngine;

public class ItweenTransistion : MonoBehaviour
{
    public Vector3 Source;
    public Vector3 Destination;
    public float StartDelay;
    public float TransitionTime;
    public int easeTypein;
    /// <summary>
    /// Both ease fields are cast to iTween.EaseType, so they hold enum values as integers.
    /// </summary>
    public int easeTypeOut;
    public bool _CanTransisitonsHappen;

    // Use this for initialization
    void Awake ()
    {
		Source = transform.localPosition;

        Invoke("MoveObject", StartDelay);
	}

    void MoveObject()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", Destination,
                                             "islocal", true,
                                             "time", TransitionTime,
                                             "easetype", (iTween.EaseType)easeTypein));

    }

    void OnEnable()
    {
        Source = transform.localPosition;

        Invoke("MoveObject", StartDelay);
    }

    void Update()
    {
        if (_CanTransisitonsHappen)
        {
            Invoke("CloseObject", StartDelay);
            // The flag is cleared at once, so one request schedules one return move.
            _CanTransisitonsHappen = false;
        }
    }

    void CloseObject()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", Source,
                                             "islocal", true,
                                             "time", TransitionTime,
                                             "easetype", (iTween.EaseType)easeTypeOut));
    }
}
