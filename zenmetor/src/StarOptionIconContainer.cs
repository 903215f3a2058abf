/*
 * Displays a cost as an icon for its type plus an amount label. SetCost turns on the icon matching
 * a type string and writes the formatted amount, and ClearCost hides every icon and blanks the
 * label. Both call amountText.Start before writing the label, as Start does.
 */
using pellaNo.UI;
using UnityEngine;

public class StarOptionIconContainer : MonoBehaviour
{
    public gtUIText amountText;

    public GameObject energy;
    public GameObject cash;
    public GameObject prem;
    public GameObject heart;
    public GameObject network;
    public GameObject clock;

    public void Start()
    {
        if (amountText != null)
        {
            amountText.Start();
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Every icon reference is null-checked, so a prefab can leave any of them unset.
    /// </summary>
    public void ClearCost()
    {
        if (energy != null)
        {
            energy.SetActive(false);
        }
        if (cash != null)
        {
            cash.SetActive(false);
        }
        if (prem != null)
        {
            prem.SetActive(false);
        }
        if (heart != null)
        {
            heart.SetActive(false);
        }
        if (network != null)
        {
            network.SetActive(false);
        }
        if (clock != null)
        {
            clock.SetActive(false);
        }
        if (amountText != null)
        {
            amountText.Start();
            amountText.SetText(string.Empty);
        }
    }

    /// <summary>
    /// Earlier icons stay on unless clearPrev is set, so two calls without it can leave two icons
    /// showing. The recognized types are energy, cash, prem (also tut_prem and charm_prem),
    /// romance, social and time. Any other type shows no icon but still shows the amount.
    /// </summary>
    public void SetCost ( string type, int cost, bool clearPrev = false)
    {
        if (amountText != null)
        {
            amountText.Start();
        }

        if (clearPrev)
        {
            ClearCost();
        }

        if (amountText != null)
        {
            // Each call resets the label color to white.
            amountText.text.color = Color.white; //set to white as default
        }



        if ( type == "energy")
        {
            if (energy != null)
            {
                energy.SetActive(true);
            }
        }
        else if ( type == "cash")
        {
            if (cash != null)
            {
                cash.SetActive(true);
            }
        }
        else if ( type == "prem" || type == "tut_prem" || type == "charm_prem")
        {
            if (prem != null)
            {
                prem.SetActive(true);
            }
        }
        else if ( type == "romance")
        {
            if (heart != null)
            {
                heart.SetActive(true);
            }
        }
        else if ( type == "social")
        {
            if (network != null)
            {
                network.SetActive(true);
            }
        }
        else if ( type == "time")
        {
            if (clock != null)
            {
                clock.SetActive(true);
            }
        }

        if (amountText != null)
        {
            string cost_string = StarUtilities.FormatNumber(cost);
            // Zero or negative costs show an empty label, e.g. 0 shows nothing.
            if (cost > 0)
            {
                amountText.SetText(cost_string);
            }
            else
            {
                amountText.SetText(string.Empty);
            }
            // The time type replaces the text with raw hours, e.g. 3 becomes "3h" and 0 becomes
            // "0h".
            if ( type == "time")
            {
                amountText.SetText(cost.ToString() + "h");
            }
            // The label is activated even when its text is empty.
            amountText.gameObject.SetActive(true);
        }
    }
}
