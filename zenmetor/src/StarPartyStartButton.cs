/*
 * Drives a button that fans out a set of party option buttons and starts a house-party project for
 * the chosen role. ToggleOptions switches between OpenOptionChoices and CloseOptionChoices. Both
 * refuse to act while the scene camera is zoomed, and both tween every option along a curve from a
 * side picked by the camera's x position; closing hides each option when its tween ends.
 * StartHouseParty builds a project from partyType, assigns the role, begins it, passes stage 0 and
 * reloads the current scene. Start hides the button whenever a project is already active.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.GameSystems;
using pellaNo.UI;

public class StarPartyStartButton : MonoBehaviour
{
    /// <summary>
    /// True between a completed open and a completed close; open and close each return early when
    /// this flag says they have nothing to do.
    /// </summary>
    bool isShowingOptions = false;

    public List<gtUIObject> options = new List<gtUIObject>();
    public string partyType;

    /// <summary>
    /// Records the side the options fanned out to on open, so the closing tween reuses the same
    /// start point and direction.
    /// </summary>
    private bool inverted = false;

    public void ToggleOptions()
    {
        if (isShowingOptions)
        {
            CloseOptionChoices();
        }
        else
        {
            OpenOptionChoices();
        }
    }

    public void OpenOptionChoices()
    {
        if (isShowingOptions)
            return;

        SceneCamera camera = Camera.main.GetComponent<SceneCamera>();

        if (camera.GetZoom() != 0)
            return;

        isShowingOptions = true;

        Vector3 optionPosition = new Vector3(30, 40);

        inverted = true;
        // With the camera left of centre (x < 0), options start from (-380, 40) instead of (30,
        // 40) and are not inverted.
        if (camera.transform.localPosition.x < 0)
        {
            inverted = false;
            optionPosition = new Vector3(-380, 40);
        }

        int index = 0;
        foreach (gtUIObject option in options)
        {
            option.gameObject.SetActive(true);
            gtTweenObject tween = gtTweener.AddTween(option, 300f, gtTweener.EProgressStyle.Linear, false, false);
            // Each option's index lets the tween place it at its own point on the curve; this
            // false is the only argument that differs from the closing call, which passes true.
            tween.TweenCurved(index, optionPosition.x, optionPosition.y, new Rect(0, 0, 410, 65), 450, false, inverted);

            index++;
        }
    }

    public void CloseOptionChoices()
    {
        if (!isShowingOptions)
            return;

        // if we are zooming in, return - ignore button since we are zooming into table
        SceneCamera[] sceneCameras = Camera.main.GetComponents<SceneCamera>();

        SceneCamera camera = sceneCameras[0];
        if (camera.GetZoom() != 0)
            return;

        Vector3 optionPosition = new Vector3(30, 40);
        if (!inverted)
            optionPosition = new Vector3(-380, 40);

        int index = 0;
        foreach (gtUIObject option in options)
        {
            gtTweenObject tween = gtTweener.AddTween(option, 300f, gtTweener.EProgressStyle.Linear, false, false);
            tween.TweenCurved(index, optionPosition.x, optionPosition.y, new Rect(0, 0, 410, 65), 450, true, inverted);
            // Options are hidden only after their closing tween finishes, through
            // RemoveOptionButton.
            tween.WithCallback(RemoveOptionButton, null);
            index++;
        }

        // Cleared right away rather than in the callback, so a second toggle while options are
        // still tweening out opens them again.
        isShowingOptions = false;
    }

    public void RemoveOptionButton(gtTweenEvent pEvent)
    {
        if(pEvent.Target != null) 
            pEvent.Target.gameObject.SetActive(false);
    }

    public void StartHouseParty(string roleType)
    {
        SProjectDef projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash(partyType));
        SProjectPrefix prefix = null;

        // Only the first listed prefix is used; with no prefixes, null is passed to
        // CreateProjectInstance.
        if (projectDef.numPrefixes > 0)
            prefix = gtStaticComponent<ProjectManager>.Instance.GetPrefixById(projectDef.prefixNames[0]);

        ProjectInstance inst = gtStaticComponent<ProjectManager>.Instance.CreateProjectInstance(projectDef, prefix, 0f);
        inst.role = gtStaticComponent<ProjectManager>.Instance.GetRoleById(gtHelpers.Hash(roleType));

        gtStaticComponent<ProjectManager>.Instance.BeginProject(inst);
        // Stage 0 is marked succeeded right after the project begins, and then the current level
        // is reloaded through a scene transition.
        gtStaticComponent<ProjectManager>.Instance.SucceedProjectStage(inst, 0);
        gtGameManager.StartSceneTransition(Application.loadedLevelName);
    }

    void Start()
    {
        bool IsAlreadyInvited = false;
        if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null)
        {
            // Any active project counts as already invited here, with no guest-list check, so the
            // start button is hidden for the whole project.
            IsAlreadyInvited = true;
            gtVariableTable.SetValue("special_event", 1);
        }
        
        if(IsAlreadyInvited)
        {
            this.gameObject.SetActive(false);

            gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
        }
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        gtVariableTable.RemoveValue("special_event");
    }
}
