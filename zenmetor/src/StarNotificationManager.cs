/*
 * Schedules local notifications through ANotificationManager, which is used here under the alias
 * NotificationServices. The notification text is localized by looking up hashed keys in
 * gtVariableTable. The energy notification's delay is computed from the StarPlayerInfo singleton's
 * energy fields. The other scheduling methods take their delay from the caller or use a fixed one.
 * RemoveAllNotifications clears both shown and pending notifications. The static testNotiSound
 * finds this component on the StarGameManager instance and reports the result as a message string.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using PlayerSave;


using NotificationServices = ANotificationManager;

public class StarNotificationManager :MonoBehaviour
{ 
	/// <summary>
	/// The values count up from zero in order. RemoveNotificationsOfType takes a list of these.
	/// </summary>
	public enum NotificationType
	{
        FullEnergy = 0,
        MagazineReview,
        ProjectAlmostOver,
		Inactive,
        LoginReward,
        Evergreen,
        OneTimeSale,
	}

    private static readonly string notificationSoundFilename = "UI_Push_Notification.wav";
    public void Initialize()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    [DllImport("__Internal")]
    private static extern void _resetAppBadge();

    /// <summary>
    /// Both parameters are ignored. The returned text reports whether the component was found on
    /// StarGameManager.
    /// </summary>
    public static string testNotiSound(int commandName, string[] junk)
    {
        StarNotificationManager notiMan = StarGameManager.Instance.GetComponent<StarNotificationManager>();
        if(notiMan != null)
        {
            notiMan.TestNotificationSound();
            return "sending push notification in 10 seconds!";
        }
        return "no StarNotificationManager component found on StarGameManager";
    }

    public void TestNotificationSound()
    {
    }

	public void AddOneTimeSaleNotification(System.DateTime time)
	{   
	}

    public void AddFullEnergyNotification()
    {
        // At or above full energy, no notification is scheduled.
        if(StarPlayerInfo.Instance.m_CurEnergy >= StarPlayerInfo.Instance.m_MaxEnergy)
        {
            return;
        }
        // This adds the time left on the energy unit now refilling to one full period for each
        // further missing unit. For example, with TimePerEnergy 300, ElapsedTime 120, MaxEnergy 10
        // and CurEnergy 7, the delay is 300-120 + (9-7)*300 = 780 seconds. The cast to int
        // truncates the result.
        int timeSeconds = (int)(StarPlayerInfo.Instance.m_TimePerEnergy - (long)StarPlayerInfo.Instance.m_ElapsedTime + ((StarPlayerInfo.Instance.m_MaxEnergy - 1) - StarPlayerInfo.Instance.m_CurEnergy) * StarPlayerInfo.Instance.m_TimePerEnergy);
        NotificationServices.ScheduleNotificationSecFromNow(timeSeconds, gtVariableTable.GetString(gtHelpers.Hash("full_energy_push")), String.Empty);
    }

	public void AddMagazineReviewNotification(int minutes)
	{
	}
	
	public void AddProjectAlmostOverNotification(int seconds)
	{
        NotificationServices.ScheduleNotificationSecFromNow(seconds, gtVariableTable.GetString(gtHelpers.Hash("minutes_left_push")), String.Empty);
	}

    public void AddInactiveNotification()
    {
        // 604800 seconds is 7 days (60*60*24*7).
        NotificationServices.ScheduleNotificationSecFromNow(604800, gtVariableTable.GetString(gtHelpers.Hash("come_back_push")), String.Empty);
    }

    public void AddEvergreenNotification(int seconds)
    {   
        NotificationServices.ScheduleNotificationSecFromNow(seconds, gtVariableTable.GetString(gtHelpers.Hash("evergreen_social_timer_push")), String.Empty);
    }

    public void RemoveNotificationsOfType( List<NotificationType> types)
    {
    }

    /// <summary>
    /// Clears notifications that have already been delivered as well as those still scheduled.
    /// </summary>
    public void RemoveAllNotifications()
    {
        NotificationServices.ClearActiveNotifications();
        NotificationServices.ClearScheduledNotifications();
    }


    public static IEnumerator GrabAppleDeviceToken()
    {
        yield break;
    }
}
