/*
 * Moves a release panel to a fixed height based on how many children its Content holds, and
 * freezes that height once the player taps a background.
 */
using UnityEngine;

public class releasePanelTransisition : MonoBehaviour {

    public GameObject Content;
    /// <summary>
    /// Once true, Update stops repositioning and the panel stays where OnselectedEvent put it.
    /// </summary>
    public bool _ClickedOnBg;
    public static releasePanelTransisition _Instance;

    void Awake()
    {
        _Instance = this;
    }

    void OnEnable()
    {
    }

    void Update()
    {
        if (_ClickedOnBg)
            return;
        // Heights by child count: one gives y -400, two gives -150, and three or more give 0; an
        // empty Content parks the panel at -1000.
        if (Content.transform.childCount > 0)
        {
            if(Content.transform.childCount==1)
            this.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -400);
            else if (Content.transform.childCount == 2)
                this.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -150);
            else 
                this.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }
        else
        {
            this.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -1000);
        }
    }
    public void OnselectedEvent(GameObject Item)
    {
        // Applies the current child-count height once, then freezes it there.
        if (Item.name == "Releasebg")
        {
            _ClickedOnBg=true;
            if (Content.transform.childCount > 0)
            {
                if (Content.transform.childCount == 1)
                    this.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -400);
                else if (Content.transform.childCount == 2)
                    this.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -150);
                else
                    this.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            }
            else
            {
                this.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -1000);
            }
        }
        else if (Item.name == "backGround")
        {
            _ClickedOnBg=true;
            GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -400);
        }
    }
}
