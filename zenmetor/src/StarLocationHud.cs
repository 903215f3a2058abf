/*
 * Shows the current location name, or the active project's name, in the HUD. While a project is in
 * its audition or working stage, it updates a project meter and a countdown text every frame.
 * Start prepares the text widgets and fills the name once. Update formats the time as hours and
 * minutes, or as minutes and seconds when under an hour.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using pellaNo;
using pellaNo.UI;
using pellaNo.Manager;
using pellaNo.GameSystems;
using pellaNo.Objects;

public class StarLocationHud : gtUIObject
{
	public GameObject locationContainer;
	public GameObject projectContainer;
	public gtUIText locationText;
	public gtUIText projectText;
	public gtUIText timeText;
	public StarProjectMeter projectMeter;

	// Use this for initialization
	public void Start ()
	{	
		base.Start();

		// Each assigned text widget is started explicitly before SetLocation writes into it.
		if(projectText!=null)
			projectText.Start();

		if(locationText != null)
			locationText.Start();

		if(timeText != null)
			timeText.Start();

		SetLocation();
	}

    // Update is called once per frame
	public void Update()
	{
		int has_project = gtHelpers.Hash("has_project");
		// Nothing updates unless a project manager exists and the "has_project" value is set.
		if(gtStaticComponent<ProjectManager>.Exists() && gtVariableTable.GetValue(has_project) != 0)
		{
			ProjectInstance proj = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;
			if(proj == null)
				return;

			switch((EProjectStage)proj.basicData.stage)
			{
				case EProjectStage.Audition:
				case EProjectStage.Working:
                    projectMeter.UpdateProjectMeter(proj.basicData.performanceRating, (proj.basicData.auditionBonusThreshold <= StarPlayerInfo.Instance.m_CurStyle));
					double projEndTime = proj.basicData.stageStartedTime + proj.basicData.workingStageDuration;
					int delta = (int)projEndTime;
					
					// Working counts down from now to the end time; the audition stage instead
					// shows end minus start, which is the whole working duration.
					if((int)proj.basicData.stage == (int)EProjectStage.Working)
                    {   
						delta -= (int)gtHelpers.GetCurrentTimeSeconds();
					}
					else
					{
						delta -= (int)proj.basicData.stageStartedTime;
                    }

					string timeString = String.Empty;
					bool shouldShowSeconds = false;

					// Worked example: 5430 seconds gives "1h 30m " with seconds dropped; 95
					// seconds gives "1m 35s ". Zero or negative leaves the text empty.
					if((delta/3600) > 0)
					{
						timeString += ((int)(delta/3600)) + "h ";
					}
                    else
                    {
						shouldShowSeconds = true;
                    }
					delta %= 3600;

					if((delta/60) > 0)
					{
						timeString += ((int)(delta/60)) + "m ";
					}
					delta %= 60;
                    
					if(delta > 0 && shouldShowSeconds == true)
					{
						timeString += (int)delta + "s ";
					}
					timeText.text.text = timeString;               
				break;
                
				case EProjectStage.WaitForWorkingFinished:
                    projectMeter.UpdateProjectMeter(proj.basicData.performanceRating, (proj.basicData.auditionBonusThreshold <= StarPlayerInfo.Instance.m_CurStyle));
					// While waiting for work to finish, the meter still updates but the timer
					// shows a fixed word.
					timeText.text.text = "Complete";
                break;
			}
		}
	}

	void SetLocation()
	{	
		if(gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0)
		{
			Location location = gtGameManager.currentLocation;
			ProjectInstance proj = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;

			// The project name is shown only when the project and location are both known and the
			// location has a name; otherwise the location name is shown instead.
			if(proj != null && location != null && !String.IsNullOrEmpty(location.LocationName) && locationText != null)
			{
				projectContainer.SetActive(true);
				projectText.text.text = gtVariableTable.FillInString(proj.projectDef.nameDesc);
			}
			else
			{
				projectContainer.SetActive(false);
				if(locationText != null && location != null)
					locationText.text.text = gtGameManager.currentLocation.LocationName;
			}
		}
		else
		{
			projectContainer.SetActive(false);
			locationText.text.text = gtGameManager.currentLocation.LocationName;
		}
	}
}
