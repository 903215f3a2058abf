/*
 * Shows a panel that blocks input behind it and pauses reward auto-triggering while blocked. The
 * static count is shared by all instances, so each DisableBackgroundInput needs a matching
 * EnableBackgroundInput, and rewards resume only once the count drops below 1.
 */
using UnityEngine;

public class StarInputBlocker : MonoBehaviour
{
 	public GameObject inputBlockerPanel = null;
	private static int numBlocking = 0;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// A null panel only logs an error and leaves the shared count unchanged.
	/// </summary>
	public void EnableBackgroundInput()
	{
		if (inputBlockerPanel != null)
		{			
			inputBlockerPanel.SetActive(false);

			--numBlocking;
			if(pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Exists() && numBlocking < 1)
				pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.PauseRewardAutotrigger(false);
		}
		else
		{
			ghLogger.LogError("inputBlockerPanel object is null so can't enable it");
		}
	}
	
	public void DisableBackgroundInput()
	{
		if (inputBlockerPanel != null)
		{
			inputBlockerPanel.SetActive(true);
			inputBlockerPanel.transform.localPosition = Vector3.zero;
			++numBlocking;
			if(pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Exists())
				pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.PauseRewardAutotrigger(true);
			
		}
		else
		{
			ghLogger.LogError("inputBlockerPanel object is null so can't disable it");
		}
	}
}
