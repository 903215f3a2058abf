using UnityEngine;
using UnityEngine.UI;

public class HelpShiftButton : MonoBehaviour
{
    public Text notificationCount;
	public GameObject notificationObject;

	// Use this for initialization
	void Start()
    {
        ACSManager.Instance.onUpdateNotificationCount += UpdateNotificationCount;
		RefreshNotificationCount();
	}

	// Update is called once per frame
	void Update()
    {
	}

	void OnDestroy()
    {
		ACSManager.Instance.onUpdateNotificationCount -= UpdateNotificationCount;
	}

	public void OnClick ()
    {
		ACSManager.Instance.Launch();
	}

	public void RefreshNotificationCount()
    {
		// Query ACS to get latest current number of notifications
		// UpdateNotificationCount response will come via event callback.
		// The event handler will call UpdateNotificationCount 
		// once the notification count has been updated.
		ACSManager.Instance.QueryNotifications();
		UpdateNotificationCount(ACSManager.Instance.NotificationCount);
	}

	// Update in-game visual elements when ACS reports we have a new notification count
	public void UpdateNotificationCount(int count)
    {
		UpdateNotificationVisibility(count);
		if (notificationCount != null)
		{
			notificationCount.text = count.ToString();
		}
	}

	private void UpdateNotificationVisibility(int count)
    {
		if (notificationObject != null)
        {
			notificationObject.SetActive(count > 0);
		}
	}
}
