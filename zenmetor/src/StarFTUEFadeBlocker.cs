/*
 * Controls four RectTransform panels that block input around a region; SetupBlocker shows them and
 * HideBlocker hides them. The state is mirrored in a static IsBlocking flag that every instance
 * shares, so other code can query it. Awake hides the panels, so each instance starts unblocked.
 */
using UnityEngine;

public class StarFTUEFadeBlocker : MonoBehaviour
{
    static bool isBlocking = false;
    public static bool IsBlocking
    {
        get
        {
            return isBlocking;
        }
        set
        {
            isBlocking = value;
        }
    }

    public RectTransform leftBlocker;
    public RectTransform rightBlocker;
    public RectTransform topBlocker;
    public RectTransform bottomBlocker;
    // Use this for initialization
    void Awake()
    {
        HideBlocker();    
    }

    void Start()
    {        
    }

    // Update is called once per frame
    void Update ()
    {

    }

    public void HideBlocker()
    {
        leftBlocker.gameObject.SetActive(false);
        rightBlocker.gameObject.SetActive(false);
        topBlocker.gameObject.SetActive(false);
        bottomBlocker.gameObject.SetActive(false);
        IsBlocking = false;
    }

    public void SetupBlocker()
    {
        leftBlocker.gameObject.SetActive(true);
        rightBlocker.gameObject.SetActive(true);
        topBlocker.gameObject.SetActive(true);
        bottomBlocker.gameObject.SetActive(true);
        // Left and right panels are sized to 2048 on both axes, while top and bottom are sized
        // only vertically and keep the width their anchors give.
        leftBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 2048);
        leftBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 2048);
        rightBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 2048);
        rightBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 2048);
        topBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 2048);
        bottomBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 2048);
        IsBlocking = true;
    }
}
