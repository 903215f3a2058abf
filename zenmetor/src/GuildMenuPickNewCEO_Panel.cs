/*
 * One selectable row in the new-CEO picker; it holds the member and id it shows and passes clicks
 * to its Owner.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildMenuPickNewCEO_Panel : MonoBehaviour
{
    public Text LabelNameText;
    public GameObject SelectedGroup;

    public GuildMenuPickNewCEO Owner
    {
        get;
        set;
    }

    public GuildMainMenu.Member Member
    {
        get;
        set;
    }

    public string ZenmetorId
    {
        get;
        set;
    }

    public void OnPanelClick()
    {
        this.Owner.OnPanelClick(this);
    }
}
