/*
 * Registers its popup with the back-key stack when enabled and removes it when disabled. The back
 * action is chosen by the GameObject's name prefix.
 */
using System;
using UnityEngine;

public class GuildPopupMenuCommon : MonoBehaviour
{
    public void OnCloseClick()
    {
        if (StarGuildsMenu.Instance != null)
        {
            StarGuildsMenu.Instance.HidePopups(true);
        }
    }

    private void OnEnable()
    {
        // Three named popups send back to their own handler on the child Frame/<same name>, such
        // as MenuPickNewCEO to its cancel; PopupDialog_Guild objects are not added, and any other
        // popup closes the guild popups.
        if (this.gameObject.name.StartsWith("MenuGuildCreated"))
        {
            BackKeyManager.Instance.AddToStack(this.gameObject, new Action(this.gameObject.transform.Find("Frame/MenuGuildCreated").GetComponent<GuildMenuGuildCreated>().OnOkClick));
            return;
        }
        if (this.gameObject.name.StartsWith("MenuPickNewCEO"))
        {
            BackKeyManager.Instance.AddToStack(this.gameObject, new Action(this.gameObject.transform.Find("Frame/MenuPickNewCEO").GetComponent<GuildMenuPickNewCEO>().OnCancelClick));
            return;
        }
        if (this.gameObject.name.StartsWith("MenuProfilePopup"))
        {
            BackKeyManager.Instance.AddToStack(this.gameObject, new Action(this.gameObject.transform.Find("Frame/MenuProfilePopup").GetComponent<GuildMenuProfilePopup>().OnCancelClick));
            return;
        }
        if (!this.gameObject.name.StartsWith("PopupDialog_Guild"))
        {
            BackKeyManager.Instance.AddToStack(this.gameObject, new Action(this.OnCloseClick));
        }
    }

    private void OnDisable()
    {
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }
}
