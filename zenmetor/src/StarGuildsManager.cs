/*
 * Singleton that stores incoming guild-application notifications by id, where a repeated id
 * replaces the earlier one. On a guild-update notification it asks the open guilds menu to refresh
 * its members. Instance is set in Awake, so it is available only after that runs.
 */
using AppProtos;
using System.Collections.Generic;
using UnityEngine;

public class StarGuildsManager : MonoBehaviour
{
    public Dictionary<string, NotificationUserGuildApply> notifications_applications = new Dictionary<string, NotificationUserGuildApply>();

    public static StarGuildsManager Instance
    {
        get;
        private set;
    }

    private void Awake()
    {
        StarGuildsManager.Instance = this;
    }

    public void OnNotification_Application(NotificationUserGuildApply notification)
    {
        this.notifications_applications[notification.id] = notification;
    }

    public void OnNotification_GuildUpdate(NotificationUserGuildUpdate notification)
    {
        if (StarGuildsMenu.Instance != null && StarGuildsMenu.Instance.MainMenu != null)
        {
            StarGuildsMenu.Instance.MainMenu.TriggerMembersRefresh();
        }
    }
}
