/*
 * A navigation button that sends the player to one of its target scenes. RefreshNavButton gets the
 * active project IDs for each target, counts the reachable destinations, and picks one of four
 * button prefabs. It then reuses or replaces the matching child under its own canvas and hooks up
 * the click. A click either changes scene directly or opens the NavButtonOptions list, and
 * OnOptionButtonClick handles a choice made from that list. ChangeScene sets ProjectManager's next
 * project ID, plays an enter or exit sound and starts the scene transition.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;

namespace pellaNo.GameSystems
{
public class NavigationButton : gtBehaviour
{
    /// <summary>
    /// Indexed in parallel with allowNonProjectEntry and activeProjectProjectIDs;
    /// allowNonProjectEntry may be shorter, and the counting code checks its length.
    /// </summary>
    [HideInInspector]public string[] targetLocationNames;
    public bool[] allowNonProjectEntry;

    public gtButton normalButton;
    public gtButton multipleOptionsButton;
    public gtButton lockedButton;
    public gtButton projectButton;

    public int sortingOrder;
    public bool alwaysShowLocationList;

    public bool startLocked;
    private bool locked;

    public string sortingLayer = "Hud";

    private gtButton entranceButtonFlashScene;

    private NavButtonOptions navButtonOptions;

    private gtCanvas buttonCanvas;

    private bool hasActiveProject;

    /// <summary>
    /// One list of project IDs per entry in targetLocationNames, at the same index. It is filled by
    /// RefreshNavButton, which must run before the counting methods read it.
    /// </summary>
    private List<List<int>> activeProjectProjectIDs;

    private enum ButtonTypes
    {
        PROJECT,
        LOCKED,
        MULTI,
        NORMAL
    }

    public List<List<int>> GetProjectIDs()
    {
        return activeProjectProjectIDs;
    }

    private ButtonTypes buttonType;

    public static void RefreshAllNavButtons()
    {
        NavigationButton[] navButtons = gtGameManager.FindObjectsOfType<NavigationButton>();
        for(int i = 0; i < navButtons.Length; ++i)
            navButtons[i].RefreshNavButton();
    }

    /// <summary>
    /// Removes the child canvases found on start before the first refresh builds its own canvas.
    /// </summary>
    public void Start()
    {
        for(int i = 0; i < transform.childCount; ++i)
        {
            var canvas = transform.GetChild(i).gameObject.GetComponent<gtCanvas>();
            if (canvas != null)
                DestroyImmediate(canvas.gameObject);
        }
        RefreshNavButton();
    }

	public void RefreshNavButton()
	{
		// normalButton is also the fallback prefab, so without it no button is built at all.
		if (!normalButton)
		{
		    gtLogger.LogWarning("game","No button graphic attached to this nav button! ({0})", name);
            return;
		}

        SceneCamera cam = SceneCamera.Instance;

        navButtonOptions = gameObject.GetComponent<NavButtonOptions>();

        // NavButtons cleanup
        for (int i = 0; i < transform.childCount; ++i)
        {
            var canvas = transform.GetChild(i).gameObject.GetComponent<gtCanvas>();
            if (canvas != null)
            {
                if (buttonCanvas == null)
                    buttonCanvas = canvas;
                else
                    DestroyImmediate(canvas.gameObject);
            }
        }

		this.hasActiveProject = false;

        if (navButtonOptions != null)
            activeProjectProjectIDs = navButtonOptions.CheckLocationForProject();
        else
        {
            // Without a NavButtonOptions, each target gets an empty list, so indexing by target in
            // the counting code stays in range and finds no projects.
            activeProjectProjectIDs = new List<List<int>>();
            for (int i = 0; i < targetLocationNames.Length; ++i)
                activeProjectProjectIDs.Add(new List<int>());
        }

        locked = startLocked;

        // Having no reachable destination locks the button, unless alwaysShowLocationList is set.
        int num = GetNumAvailableOptions();
        if (num == 0 && !alwaysShowLocationList)
            locked = true;

        // This local shadows the field and is copied into it below; it is true if any target has
        // at least one project.
        bool hasActiveProject = false;
		for (int i = 0; i < activeProjectProjectIDs.Count; i++)
		{
			if(activeProjectProjectIDs[i].Count != 0)
			{
				hasActiveProject = true;
				break;
			}
		}

		this.hasActiveProject = hasActiveProject;

		ButtonTypes type = ButtonTypes.NORMAL;

		// Checked in priority order. The project prefab is used only with at most one option, then
		// the locked prefab, then multi when num > 1 or alwaysShowLocationList; otherwise NORMAL.
		// For example, num = 3, no projects and not locked gives MULTI when that prefab is set,
		// and NORMAL when it is not.
		if (hasActiveProject && projectButton != null && num <= 1)
			type = ButtonTypes.PROJECT;
		else if (locked && lockedButton)
			type = ButtonTypes.LOCKED;
		else if (multipleOptionsButton)
        {
            if(num > 1 || alwaysShowLocationList)
                type = ButtonTypes.MULTI;
        }

        bool alreadyExists = false;
        gtButton chosenButton = null;

        if (buttonCanvas == null)
            buttonCanvas = gtCanvas.CreateUICanvas("button_canvas", RenderMode.WorldSpace);
        else
        {
            for (int i = 0; i < buttonCanvas.transform.childCount; i++)
            {
                GameObject buttonChild = buttonCanvas.transform.GetChild(i).gameObject;

                // Existing NavButton children are matched to a prefab by name with "(Clone)"
                // removed. The one matching the chosen type is reused and the rest are destroyed
                // at once; i steps back because the remaining children shift down by one index.
                if (buttonChild.tag == "NavButton")
                {
                    if (normalButton != null && buttonChild.name.Replace("(Clone)", string.Empty) == normalButton.name)
                    {
                        if (type == ButtonTypes.NORMAL)
                        {
                            chosenButton = buttonChild.GetComponent<gtButton>();
                            alreadyExists = true;
                        }
                        else
                        {
                            DestroyImmediate(buttonChild);
                            --i;
                        }
                    }
                    else if (lockedButton != null && buttonChild.name.Replace("(Clone)", string.Empty) == lockedButton.name)
                    {
                        if (type == ButtonTypes.LOCKED)
                        {
                            chosenButton = buttonChild.GetComponent<gtButton>();
                            alreadyExists = true;
                        }
                        else
                        {
                            DestroyImmediate(buttonChild);
                            --i;
                        }
                    }
                    else if (multipleOptionsButton != null && buttonChild.name.Replace("(Clone)", string.Empty) == multipleOptionsButton.name)
                    {
                        if (type == ButtonTypes.MULTI)
                        {
                            chosenButton = buttonChild.GetComponent<gtButton>();
                            alreadyExists = true;
                        }
                        else
                        {
                            DestroyImmediate(buttonChild);
                            --i;
                        }
                    }
                    else if (projectButton != null && buttonChild.name.Replace("(Clone)", string.Empty) == projectButton.name)
                    {
                        if(type == ButtonTypes.PROJECT)
                        {
                            chosenButton = buttonChild.GetComponent<gtButton>();
                            alreadyExists = true;
                        }
                        else
                        {
                            DestroyImmediate(buttonChild);
                            --i;
                        }
                    }
                }
            }
        }

        // The canvas is reparented and re-sorted on every refresh, whether it is new or reused.
        buttonCanvas.Start();
		buttonCanvas.transform.SetParent(transform);
        buttonCanvas.transform.localPosition = Vector3.zero;
        buttonCanvas.transform.localScale = Vector3.one;
        buttonCanvas.canvas.overrideSorting = true;
        buttonCanvas.canvas.sortingLayerName = sortingLayer;
        buttonCanvas.canvas.sortingOrder = sortingOrder;

        // A new button is made only when no matching child was reused. Its NavButton tag lets the
        // next refresh recognise it.
        if (!alreadyExists)
        {
            switch (type)
            {
                default:
                case ButtonTypes.NORMAL:
                    chosenButton = gtButton.CreateUIButton(normalButton);
                    break;

                case ButtonTypes.LOCKED:
                    chosenButton = gtButton.CreateUIButton(lockedButton);
                    break;

                case ButtonTypes.MULTI:
                    chosenButton = gtButton.CreateUIButton(multipleOptionsButton);

                    break;

                case ButtonTypes.PROJECT:
                    chosenButton = gtButton.CreateUIButton(projectButton);

                    break;
            }

            chosenButton.transform.SetParent(buttonCanvas.transform);
            chosenButton.transform.localPosition = Vector3.zero;
            chosenButton.tag = "NavButton";
        }
        chosenButton.transform.localScale = new Vector3(.8f, .8f, .8f);

		chosenButton.AddCallback(ETouchEvent_Type.Up, OnNavButtonClicked);

		// The option list is needed for several targets, or for one target that offers more than
		// one option (for example, two projects). It is set up only in play mode.
		if (targetLocationNames.Length > 1 || (activeProjectProjectIDs.Count == 1 && num > 1))
		{
			if (Application.isPlaying)
			{
                if(navButtonOptions != null)
				    navButtonOptions.SetupLocationChoices();
                else
                    gtLogger.LogError("game", "Attach a script that implements a \"NavButtonOptions\" component to allow multiple locations");
			}
		}

		// Kept so that SetLocked can destroy the current button before rebuilding.
		entranceButtonFlashScene = chosenButton;

        buttonType = type;
	}

    public void SetLocked(bool _locked)
    {
        // Setting the same state again does nothing. startLocked is also overwritten because
        // RefreshNavButton resets locked from startLocked.
        if(_locked == locked)
            return;

        locked = _locked;
        startLocked = _locked;

        if (entranceButtonFlashScene)
            Destroy(entranceButtonFlashScene.gameObject);
        RefreshNavButton();
    }

    public void OnOptionButtonClick(gtEvent pEvent)
    {
        if (pEvent.UserData == null)
            return;

        // UserData must be NavOptionsData. varLock blocks only entries with projectID 0: a cleared
        // variable with projectID 5 is still allowed.
        NavOptionsData chosenLocationData = (NavOptionsData)pEvent.UserData;
        LocationData data = chosenLocationData.location;

        // Can't go to this location yet
        if (data == null || locked || data.locked ||
            data.levelReq > StarPlayerInfo.Instance.m_CurLevel ||
            (!string.IsNullOrEmpty(data.varLock) && gtVariableTable.GetValue(gtHelpers.Hash(data.varLock)) == 0 && chosenLocationData.projectID == 0))
        {
            gtLogger.Log("game", "Nav button locked!");
            return;
        }

        ChangeScene(data, chosenLocationData.projectID);
    }

    protected void OnNavButtonClicked(gtEvent pEvent)
    {
        SceneCamera cam = SceneCamera.Instance;
        // Clicks are ignored while the HUD camera is active, and a locked button still works when
        // a project is active.
        if (cam.isHudCamera)
            return;

        if (locked && !hasActiveProject)
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnBuildingTransition, "locked");
            gtLogger.Log("game", "Nav button locked!");
            return;
        }

        LocationData location;
        // With exactly one option, the button goes straight there. A NORMAL button with none falls
        // back to the first target. More than one opens the option list and closes other windows.
        int num = GetNumAvailableOptions(out location);
        if (num == 1)
            ChangeScene(location != null ? location : gtGameManager.GetLocationDataFromSceneName(targetLocationNames[0]));
        else if(buttonType == ButtonTypes.NORMAL && num <= 1)
            ChangeScene(gtGameManager.GetLocationDataFromSceneName(targetLocationNames[0]));
        else if(num > 1)
        {
            if(!alwaysShowLocationList && num == 1 && location != null)
                ChangeScene(location);
            else
            {
                if(navButtonOptions != null)
                {
                    navButtonOptions.OpenLocationChoices();
                    StarGameManager.Instance.GetComponent<StarInputHandler>().CloseWindows("NavButton");
                }
                else
                    gtLogger.LogError("game", "Attach a script that implements a \"NavButtonOptions\" component to allow multiple locations");
            }
        }
    }

    private int GetNumAvailableOptions()
    {
        // In the editor this returns 1 without looking up any location data.
        if (!Application.isPlaying)
            return 1;

        if (!gtGameManager.instance)
            gtGameManager.CreateGameManager();

        int num = 0;
        for (int i = 0; i < targetLocationNames.Length; i++)
        {
            var locationData = gtGameManager.GetLocationDataFromSceneName(targetLocationNames[i]);
            if (locationData == null)
                continue;

            if (activeProjectProjectIDs.Count <= i) // Happens when NavigationButton.GetNumAvailableOptions() is called from the editor before projects have been checked for entries
                continue;

            // A target counts only if it is unlocked, within the player's level and either has no
            // varLock, has it set to 1, or has projects. Each of its projects adds one, plus one
            // if non-project entry is allowed; with no projects it adds one. For example, 2
            // projects plus allowed entry gives 3.
            if(!locationData.locked && locationData.levelReq <= StarPlayerInfo.Instance.m_CurLevel)
            {
                if(string.IsNullOrEmpty(locationData.varLock) || gtVariableTable.GetValue(gtHelpers.Hash(locationData.varLock)) == 1 || activeProjectProjectIDs[i].Count > 0)
                {
                    if(activeProjectProjectIDs[i].Count > 0)
                    {
                        for(int j = 0; j < activeProjectProjectIDs[i].Count; ++j)
                            ++num;
                        if (allowNonProjectEntry.Length <= i)
                            continue;

                        if(allowNonProjectEntry[i])
                            ++num;
                    }
                    else
                        ++num;
                }
            }
        } 
        return num;
    }

    /// <summary>
    /// Counts like the method above, but it has no range guard on activeProjectProjectIDs. It also
    /// requires varLock for the extra non-project entry: with varLock at 0, 1 project and allowed
    /// entry, this returns 1 where the other returns 2. locationOut receives the last qualifying
    /// target.
    /// </summary>
    private int GetNumAvailableOptions(out LocationData locationOut)
    {
        int num = 0;

        locationOut = null;
        for(int i = 0; i < targetLocationNames.Length; ++i)
        {
            var locationData = gtGameManager.GetLocationDataFromSceneName(targetLocationNames[i]);
            if (locationData == null)
                continue;

            if(!locationData.locked && locationData.levelReq <= StarPlayerInfo.Instance.m_CurLevel)
            {
                if(string.IsNullOrEmpty(locationData.varLock) || gtVariableTable.GetValue(gtHelpers.Hash(locationData.varLock)) == 1 || activeProjectProjectIDs[i].Count > 0)
                {
                    if(activeProjectProjectIDs[i].Count > 0)
                    {
                        for(int j = 0; j < activeProjectProjectIDs[i].Count; ++j)
                            ++num;
                        if(i < allowNonProjectEntry.Length && allowNonProjectEntry[i])
                        {
                            if(string.IsNullOrEmpty(locationData.varLock) || gtVariableTable.GetValue(gtHelpers.Hash(locationData.varLock)) == 1)
                                ++num;
                        }
                    }
                    else
                        ++num;

                    locationOut = locationData;
                }
            }
        } 
        return num;
    }

    //NAV BUTTON GENERIC CLICK
    private void ChangeScene(LocationData loc, int projectID = -1)
    {
        if (loc != null)
        {
            // Setup for the quick way to the labs from the lab menu
            if(projectID != -1)
            {
                // Hide the project manager if we have no project, but since the lab scene needs it, it becomes active for a frame or 2
                if(projectID == 0)
                    gtVariableTable.SetValue(gtHelpers.Hash("hide_project"), 1);

                gtStaticComponent<ProjectManager>.Instance.SetNextProjectID(projectID);
            }
            else
                gtStaticComponent<ProjectManager>.Instance.SetNextProjectID(0);

            // Playing enter/exit sfx for buildings
            string exit = (gtVariableTable.GetValue("is_outside") == 0 && StarPlayerInfo.Instance.IsLocationOutside(loc.GetUnitySceneName())) ? "exit" : "enter";
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnBuildingTransition, exit);

            // Send the player to the new scene
            gtGameManager.StartSceneTransition(loc.GetUnitySceneName());
        }
    }

    // This is called when app pauses/resumes, so we're cleaning up the UI that might have been open and in a strange state
    public void OnApplicationPause(bool isPaused)
    {
        // On resume, any open option list is closed, passing a null event.
        if(!isPaused && navButtonOptions != null)
            navButtonOptions.CloseLocationChoices(null);
    }
}
}
