/*
 * Forwards clicks and pointer-down touches on a UI Button to the UiManager, passing this object's
 * transform, and plays a click sound unless the selected object is named CastButton.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class guiButton : MonoBehaviour ,IPointerDownHandler , IPointerEnterHandler, IPointerExitHandler
{
    public UiManager _UiManager;

    [HideInInspector]
    public bool IsActive=true;

    // Use this for initialization
    void Start()
    {
        // The same GameObject must carry a Button for this listener to attach.
        GetComponent<Button>().onClick.AddListener(OnButtonClick);
    }

    void OnButtonClick()
    {
        // No sound plays when nothing is selected, but the manager is notified either way.
        if (EventSystem.current.currentSelectedGameObject != null)
	        if (EventSystem.current.currentSelectedGameObject.name != "CastButton") 
	            AudioHandler.Instace.GetComponent<AudioSource>().PlayOneShot(AudioHandler.Instace._Clips[8]);
        _UiManager.OnClickedEvent(transform);
    }


    public void OnPointerDown(PointerEventData data)
    {
        _UiManager.OnTouchDown(transform);
    }
    public void OnPointerEnter(PointerEventData data)
    {
    }

    public void OnPointerExit(PointerEventData data)
    {
    }
}
