/*
 * Calls UiManager's Init on Start, and on a click runs the base handling first, then forwards a
 * button named "AddButton" to GuiHandler.AddCollectionEvent.
 */
using UnityEngine;

public class CollectionPanel : UiManager
{
    private void Start()
    {
        base.Init();
    }

    public override void OnClickedEvent(Transform mSelectedButton)
    {
        base.OnClickedEvent(mSelectedButton);
        switch (mSelectedButton.name)
        {
            case "AddButton":
                GuiHandler.instance.AddCollectionEvent();
                break;
            default:
                break;
        }
    }



}
