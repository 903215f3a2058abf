/*
 * Shows "+amount" labels for three reward kinds and lays the non-empty ones out in a centred row.
 * SetRewardText fills a label by type string and Reset blanks all three. SetPos reads the label
 * text, so call it after the text is set: it hides each slot whose text is empty and places the
 * rest left to right.
 */
using UnityEngine;

public class StarDialogRewardContainer : MonoBehaviour
{
	public RectTransform cashPos;
	public RectTransform xpPos;
	public RectTransform premPos;

	public pellaNo.UI.gtUIText cashText;
	public pellaNo.UI.gtUIText xpText;
	public pellaNo.UI.gtUIText premText;

	public void Start()
	{
	}
 
	// Update is called once per frame
	void Update()
	{

	}
    /// <summary>
    /// The type must match "cash", "xp" or "prem" exactly; any other string changes nothing. An
    /// amount of 50 shows as "+50".
    /// </summary>
    public void SetRewardText(string type, int amount)
    {
        if (type =="cash")
        {
            cashText.text.text = "+"+amount;
        }
        else if (type =="xp")
        {
            xpText.text.text = "+"+amount;
        }
        else if (type =="prem")
        {
            premText.text.text = "+" + amount;
        }
    }
    public void Reset()
    {
        cashText.text.text = string.Empty;
        xpText.text.text = string.Empty;
        premText.text.text = string.Empty;
    }
    /// <summary>
    /// Visible slots go at x = 0, 120 and 240 in the order cash, xp, prem, skipping empty ones.
    /// This container's own x moves to -60 per extra slot, so the row stays centred. With all three
    /// visible the container ends at -120 and the slot midpoint is 120. With one visible, both are
    /// 0.
    /// </summary>
    public void SetPos()
    {
        RectTransform trans = gameObject.GetComponent<RectTransform>();

        Vector3 textPos = trans.anchoredPosition;
        textPos.x = 0.0f;

        // Every visible slot takes the cash slot's y, because the placement vector starts as a
        // copy of cashPos.
        Vector3 containerPos = cashPos.anchoredPosition;
        containerPos.x = 0.0f;

        if (cashText.text.text == string.Empty)
        {
            cashPos.gameObject.SetActive(false);
        }
        else
        {
            cashPos.anchoredPosition = containerPos;
            containerPos.x += 120.0f;

            trans.anchoredPosition = textPos;
            textPos.x -= 60.0f;

            cashPos.gameObject.SetActive(true);
        }
        if (xpText.text.text == string.Empty)
        {
            xpPos.gameObject.SetActive(false);
        }
        else
        {
            xpPos.anchoredPosition = containerPos;
            containerPos.x += 120.0f;

            trans.anchoredPosition = textPos;
            textPos.x -= 60.0f;

            xpPos.gameObject.SetActive(true);
        }
        if (premText.text.text == string.Empty)
        {
            premPos.gameObject.SetActive(false);
        }
        else
        {
            premPos.anchoredPosition = containerPos;
            containerPos.x += 120.0f;

            trans.anchoredPosition = textPos;
            textPos.x -= 60.0f;

            premPos.gameObject.SetActive(true);
        }
    }
}
