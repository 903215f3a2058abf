/*
 * One answer button of a chat window. Init starts its parts and makes the Button's click raise a
 * Click event, which reaches the callbacks added with AddCallback. SetOptionText sets its label
 * and StyleOption shows what choosing the option costs; ClearStyle shows no cost.
 */
using UnityEngine.UI;
using pellaNo;
using pellaNo.UI;
using pellaNo.Manager;

public class StarChatOptionUIObject : gtUIObject
{
    public gtUIText optionText;
    public gtImage mainBackground;
    public gtImage overlay;
    public StarOptionIconContainer iconContainer;

    protected override void Init()
    {
        base.Init();
        if (optionText != null)
        {
            optionText.Start();
        }
        if (mainBackground != null)
        {
            mainBackground.Start();
        }
        if (overlay != null)
        {
            overlay.Start();
        }

        Button button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(() => OnClick(null));
        }
    }

    public virtual void SetOptionText(string text)
    {
        optionText.SetText(text);
    }

    // Shows what choosing the option costs.
    public void StyleOption(ChatOptionData optionData)
    {
        ClearStyle();
        if (optionData != null)
        {
            foreach (ChatCostItem cost in optionData.costs)
            {
                StyleOption(cost);
            }
        }
    }

    public void StyleOption(ChatCostItem cost)
    {
        if (iconContainer != null)
        {
            iconContainer.SetCost(cost.costName, cost.costValue);
        }
    }

    public void ClearStyle()
    {
        if (iconContainer != null)
        {
            iconContainer.ClearCost();
        }
    }

    public void OnClick(gtEvent pEvent)
    {
        Raise(new gtEvent(ETouchEvent_Type.Click, gameObject, null));
    }
}
