/*
 * Base for guild popups; OnStartPopup takes an optional argument and does nothing.
 */
using UnityEngine;

public class GuildPopupMenuBase : MonoBehaviour
{
    public virtual void OnStartPopup(object prm)
    {
    }
}
