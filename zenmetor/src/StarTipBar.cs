/*
 * Shows or hides a tip box that resizes to its text, by checking the shared tip text on
 * StarPlayerInfo every frame. The static enableTip and disableTip quest handlers write that text.
 * Update notices the change, and TurnOnTip stores the text and calls ToggleTip to fill in
 * variables and size the box around it. An empty text hides the box and clears the stored copy.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo.UI;
using pellaNo;

using pellaNo.Manager;

public class StarTipBar : MonoBehaviour
{
	private const int TweenDuration = 350;

    public gtUIObject tip_box;
    public gtUIText tip_text;
    
    public string m_RawString = string.Empty;
    
    public bool m_Tip_Enabled = true;

    private bool m_tabopen = false;
    
    // Use this for initialization
    void Start()
    {
        tip_box.Start();
        tip_text.Start();
        
        var rayCast = tip_box.gameObject.GetComponent<GraphicRaycaster>();
        if(rayCast != null)
        {
            // With the raycaster disabled, graphics under the tip box receive no pointer raycasts.
            rayCast.enabled = false;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        // Comparing with m_RawString stops the tip from being rebuilt every frame once it is
        // shown.
        if(StarPlayerInfo.Instance.m_TipBarText != string.Empty && StarPlayerInfo.Instance.m_TipBarText != m_RawString)
        {
            tip_box.gameObject.SetActive(true);
            TurnOnTip(StarPlayerInfo.Instance.m_TipBarText);
        }
        
        if(StarPlayerInfo.Instance.m_TipBarText == string.Empty && tip_box.gameObject.activeSelf == true)
        {
            tip_box.gameObject.SetActive(false);
            TurnOffTip();
        }
    }
    
    public void TurnOnTip(string p_Tip)
    {
        m_Tip_Enabled = true;
        tip_text.text.text = gtVariableTable.FillInString(m_RawString);
        m_RawString = p_Tip;
        m_tabopen = false;
        ToggleTip();
    }
    
    public void TurnOffTip()
    {
        m_Tip_Enabled = false;
        m_RawString = string.Empty;
    }
    
    public void ToggleTip()
    {
        tip_text.text.text = gtVariableTable.FillInString(m_RawString);
        // The box width is the text's preferred width plus 73, and the text rect's width is that
        // preferred width plus 37, both at the box's current height; e.g. a preferred width of 200
        // gives 273 and 237.
        tip_box.GetComponent<RectTransform>().sizeDelta = new Vector2(tip_text.gameObject.GetComponent<Text>().preferredWidth + 73f,
                                                                                            tip_box.GetComponent<RectTransform>().sizeDelta.y);
        
        tip_text.GetComponent<RectTransform>().sizeDelta = new Vector2(tip_text.gameObject.GetComponent<Text>().preferredWidth + 37f,
                                                                       tip_box.GetComponent<RectTransform>().sizeDelta.y);
    }
    
    public static void enableTip(QuestEventData eventData = null)
    {
        // Uses the first event parameter as the tip text.
        StarPlayerInfo.Instance.SetHintText(eventData.eventParams[0]);
    }
    
    public static void disableTip(QuestEventData eventData = null)
    {
        StarPlayerInfo.Instance.SetHintText(string.Empty);
    }
}
