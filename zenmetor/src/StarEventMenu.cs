/*
 * Builds and drives the full-screen event dialog. A static entry point instantiates the canvas
 * prefab and hands it the event. SetupDialogMembers then fills the banner, description, avatar and
 * reward panels once, and Update refreshes the countdown, the animated progress bar and the reward
 * panels every frame. Player input is disabled from Awake until OnDestroy, and both the back key
 * and the okay button close the dialog through OnOkayButton. The progress animation moves the
 * save's pointsCollectedLast toward pointsCollected a little each frame. UpdateDynamicItems clones
 * one reward panel per reward item on its first call and afterwards only toggles claim buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class StarEventMenu : MonoBehaviour
{
    public Text DescriptionText;
    public RectTransform RewardsFrame;
    public GameObject FirstRewardObject;
    public GameObject ProgressBar_Group;
    public Image ProgressBar;
    public Image ProgressBarIconCash;
    public Text ProgressBarPointsText;
    public float ProgressBarFillRate = 0.75f;
    public Text TimeRemainingText;
    public GameObject AvatarMarker;
    /// <summary>
    /// Switched on while the displayed points are still moving toward the saved total, and off once
    /// they match.
    /// </summary>
    GameObject ProgressGrowingActivateObj;
    public GameObject ProgressGrowingParticleSystemsGroup;
    /// <summary>
    /// Filled lazily from the children of ProgressGrowingParticleSystemsGroup the first time
    /// UpdateProgressBar needs it, then reused.
    /// </summary>
    ParticleSystem[] ProgressGrowingParticleSystems;
    public GameObject StartsIn_Group;

    StarEventManager.Event currentEvent;
    /// <summary>
    /// True while the clock is still before the event start; it selects the pre-start description
    /// and is cleared by UpdateDynamicItems once the start time passes.
    /// </summary>
    bool menuStartedBeforeEventWentActive;

    /// <summary>
    /// Replaced on the first UpdateDynamicItems call with an array sized to the event's reward
    /// count, with at least one slot.
    /// </summary>
    StarEventMenuReward[] rewardPanels = new StarEventMenuReward[StarEventManager.kMaxNumRewards];
    /// <summary>
    /// Makes the first UpdateDynamicItems call build and fully set up the reward panels; later
    /// calls only update the claim buttons.
    /// </summary>
    bool isInitialUpdate = true;

    public static StarEventMenu Instance { get;private set; }
    /// <summary>
    /// Only the first menu to wake becomes Instance. Input is disabled here and re-enabled in
    /// OnDestroy, so the two calls must stay paired or input stays off after the dialog closes.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
            Instance = this;

        var cameraObj = pellaNo.Objects.SceneCamera.Instance.gameObject;
        // Points the canvas at the scene camera so the dialog renders with it.
        if (cameraObj != null)
            GetComponent<Canvas>().worldCamera = cameraObj.GetComponent<Camera>();

        StarGameManager.Instance.GetComponent<StarInputHandler>().DisableAll();
    }

    void OnDestroy()
    {
        Instance = null;
        StarGameManager.Instance.GetComponent<StarInputHandler>().EnableAll();
    }

    /// <summary>
    /// Returns without showing anything when the player has no weekend event data or the prefab
    /// can't be loaded from Resources. Otherwise it instantiates the canvas, moves it to the end of
    /// its sibling list and passes the event to the new instance.
    /// </summary>
    public static void SetupDialog(StarEventManager.Event evt)
    {
        if (StarPlayerInfo.Instance.m_WeekendEvents == null)
            return;

        GameObject eventPrefab = Resources.Load("HudPrefab/EventCanvas") as GameObject;
        if (eventPrefab == null)
            return;

        GameObject eventDialogObject = GameObject.Instantiate(eventPrefab) as GameObject;
        eventDialogObject.transform.SetAsLastSibling();
        StarEventMenu eventDialog = eventDialogObject.GetComponent<StarEventMenu>();
        eventDialog.SetupDialog_(evt);
    }

    /// <summary>
    /// Stores the event before SetupDialogMembers reads it, then registers OnOkayButton so the back
    /// key closes this dialog the same way the okay button does.
    /// </summary>
    private void SetupDialog_(StarEventManager.Event evt)
    {
        currentEvent = evt;
        SetupDialogMembers();
        BackKeyManager.Instance.AddToStack(gameObject, OnOkayButton);
    }

    private void SetupDialogMembers()
    {
        // Set the top images from the weekend event system
        StarEventTopImage s = GetComponent<StarEventTopImage>();
        if (s != null)
        {
            s.SetupDialogMembers(currentEvent.topImageInfo);
        }

        // Compares the current time with the save's start time once here; UpdateDynamicItems
        // re-checks it every frame.
        StarEventManager.EventSave eventSave = StarEventManager.Instance.GetCurrentEventSave();
        menuStartedBeforeEventWentActive = (gtHelpers.GetCurrentTimeDateTime() < eventSave.startTime);

        // set description 
        if (DescriptionText != null)
        {
            // Uses the not-yet-started text key while the event hasn't begun; an empty lookup
            // falls back to a placeholder string so the field is never left blank.
            string label = menuStartedBeforeEventWentActive
                ? currentEvent.desc_hasntStarted
                : currentEvent.desc;

            string descString = pellaNo.gtVariableTable.GetString(label);
            if (string.IsNullOrEmpty(descString))
                descString = "<missing event description>";
    
            DescriptionText.text = descString; 
        }

        // avatar pics
        List<string> clothesList = new List<string>();
        // Collects the gender-specific primary reward of every item for the avatar preview. Items
        // with no entry for the player's gender are skipped, so the avatar can wear fewer pieces
        // than there are rewards.
        foreach (StarEventManager.Event.RewardItem item in currentEvent.rewardItems)
        {
            string rewardClothes = StarPlayerInfo.Instance.m_isBoy ? item.primaryRewardBoy : item.primaryRewardGirl;
            if (string.IsNullOrEmpty(rewardClothes))
                continue;

            clothesList.Add(rewardClothes);
        }
        StarOneTimeSaleMenu.CreateNPC(AvatarMarker, gameObject, clothesList, null, null);

        // First call of UpdateDynamicItems; isInitialUpdate is still true here, which is what
        // makes it build the reward panels.
        UpdateDynamicItems();
    }

    private void UpdateDynamicItems()
    {
        // Captured before clearing so the rest of this call still knows it is the first one.
        bool wasFirstUpdate = isInitialUpdate;
        isInitialUpdate = false;

        float normalizedBeforeRewards;
        float normalizedWithRewards;

        // The returned index is treated below as the next reward still to be earned. Rewards below
        // it can be claimed, and once it reaches the item count the points label is hidden.
        int nextRewardIndex = StarEventManager.Instance.GetNumUnlockedPanelsForCurrentEvent(
            false, // Use current values
            out normalizedBeforeRewards,
            out normalizedWithRewards);

        StarEventManager.EventSave eventSave = StarEventManager.Instance.GetCurrentEventSave();
        if (eventSave == null)
            return;

        if (ProgressBar != null)
        {
            // fillAmount takes values from 0 to 1. UpdateProgressBar reads it back to place the
            // particles and to pick the reward whose collectAmount sets the animation speed.
            ProgressBar.fillAmount = normalizedWithRewards;
        }

        // Covers a dialog left open across the start time: it swaps in the normal description once
        // and clears the flag so the swap isn't repeated.
        if (menuStartedBeforeEventWentActive && gtHelpers.GetCurrentTimeDateTime() > eventSave.startTime)
        {
            menuStartedBeforeEventWentActive = false;

            string descString = pellaNo.gtVariableTable.GetString(currentEvent.desc);
            if (string.IsNullOrEmpty(descString))
                descString = "<missing event description>";

            DescriptionText.text = descString;

            Safe.SetActive(ProgressBar_Group, true);
        }

        // The bar group is shown only after the start time, and this is re-evaluated every frame.
        Safe.SetActive(ProgressBar_Group, (gtHelpers.GetCurrentTimeDateTime() > eventSave.startTime));

        if (ProgressBarPointsText != null)
        {
            // Once every reward has been reached there is no next target, so the label is hidden.
            if (nextRewardIndex >= currentEvent.rewardItems.Length)
            {
                ProgressBarPointsText.gameObject.SetActive(false);
            }
            else
            {
                // The label reads points over the next reward's collectAmount, both truncated to
                // int. With the offset, any value 0.8 or more above a whole number shows as the
                // next whole number: 4.85 becomes 5.05 and shows as 5.
                ProgressBarPointsText.gameObject.SetActive(true);

                // +0.2f makes 0.9999 avoid accidentally showing as 0 before the growing-progress-bar finishes
                ProgressBarPointsText.text = string.Format(
                    "{0}/{1}",
                    (int)(normalizedBeforeRewards + 0.2f),
                    (int)currentEvent.rewardItems[nextRewardIndex].collectAmount);

                // Local corners come in the order bottom-left, top-left, top-right, bottom-right,
                // so averaging the pairs gives the midpoints of the left and right edges.
                Vector3[] ProgressBarCorners = new Vector3[4];
                ProgressBar.GetComponent<RectTransform>().GetLocalCorners(ProgressBarCorners);

                Vector3 mostLeftSpot = (ProgressBarCorners[0] + ProgressBarCorners[1]) * 0.5f;
                mostLeftSpot.y = ProgressBarPointsText.rectTransform.localPosition.y;
                Vector3 mostRightSpot = (ProgressBarCorners[2] + ProgressBarCorners[3]) * 0.5f;
                mostRightSpot.y = mostLeftSpot.y;
                // Splits the bar into one segment per reward and puts the label in the middle of
                // the next reward's segment. With 4 rewards on a bar 400 wide and nextRewardIndex
                // 1, the spacing is 100 and the label sits 150 to the right of the left edge.
                Vector3 spacingBetweenItems = ((mostRightSpot - mostLeftSpot) / currentEvent.rewardItems.Length);

                ProgressBarPointsText.rectTransform.localPosition = mostLeftSpot + (spacingBetweenItems * nextRewardIndex) + (spacingBetweenItems * 0.5f);
            }
        }
            
        if (RewardsFrame != null && FirstRewardObject != null)
        {
            Vector3 firstRewardLocalPosition = FirstRewardObject.transform.localPosition;
            // The last panel mirrors the first across x = 0, so the row is centred on the frame's
            // origin.
            Vector3 lastRewardLocalPosition = new Vector3(-firstRewardLocalPosition.x, firstRewardLocalPosition.y, firstRewardLocalPosition.z);

            if (wasFirstUpdate)
            {
                // Cache the rewards
                rewardPanels = new StarEventMenuReward[Mathf.Max(currentEvent.rewardItems.Length, 1)];
                rewardPanels[0] = FirstRewardObject.GetComponentInChildren<StarEventMenuReward>();
                rewardPanels[0].StarEventMenu = this;
                rewardPanels[0].WhichReward = 0;

                // Clone rewards for other positions
                for (int i = 1; i < currentEvent.rewardItems.Length; i++)
                {
                    // Clones are spaced evenly from the first position to the mirrored last one.
                    // With the first at x = -300 and 4 rewards the step is 200, giving -300, -100,
                    // 100 and 300. The loop doesn't run for a single reward, so the division by
                    // Length - 1 is never reached with zero.
                    GameObject clonedReward = GameObject.Instantiate(FirstRewardObject) as GameObject;
                    clonedReward.name = i.ToString();
                    // Reparenting through transform.parent keeps the world scale, so localScale is
                    // reset to one afterward.
                    clonedReward.transform.parent = RewardsFrame;
                    clonedReward.transform.localScale = Vector3.one;
                    clonedReward.transform.localPosition = firstRewardLocalPosition + (((lastRewardLocalPosition - firstRewardLocalPosition) / (currentEvent.rewardItems.Length - 1)) * i);

                    rewardPanels[i] = clonedReward.GetComponentInChildren<StarEventMenuReward>();
                    rewardPanels[i].StarEventMenu = this;
                    rewardPanels[i].WhichReward = i;
                }
            }

            for (int i = 0; i < rewardPanels.Length; ++i)
            {
                if (rewardPanels[i] != null)
                {
                    // A reward can be claimed when it has been reached but not yet collected;
                    // eventSave[i] is read as the collected flag for reward i.
                    bool showCollectable = (i < nextRewardIndex) && !eventSave[i];
                    bool showCollected = eventSave[i];

                    // Only the first call passes the reward item and collected state; later calls
                    // just toggle the claim button.
                    if (wasFirstUpdate)
                        rewardPanels[i].SetupDialogMembers(currentEvent.rewardItems[i], showCollectable, showCollected);
                    else
                        rewardPanels[i].UpdateDialogMembers(showCollectable);
                }
            }
        }
    }

    /// <summary>
    /// Does nothing until SetupDialog_ has set the event, or while no save exists. Each frame the
    /// bar animation step runs before the panel refresh.
    /// </summary>
    void Update()
    {
        if (currentEvent == null)
            return;

        StarEventManager.EventSave eventSave = StarEventManager.Instance.GetCurrentEventSave();
        if (eventSave == null)
            return;

        UpdateProgressBar();
        UpdateDynamicItems();

        if (TimeRemainingText != null)
        {
            DateTime timeNow = gtHelpers.GetCurrentTimeDateTime();

            string text;

            // Before the start, the countdown shows the two most significant units, so 1 day 3
            // hours 20 minutes gives "1d 3h". Under a minute it shows only seconds.
            if (timeNow < eventSave.startTime)
            {
                // limit to (1) most significant digits + h/m/s/d. 
                Safe.SetActive(StartsIn_Group, true);
                TimeSpan spanToStart = eventSave.startTime - timeNow;
                if (spanToStart.Days > 0)
                    text = string.Format("{0}d {1}h", spanToStart.Days, spanToStart.Hours);
                else if (spanToStart.Hours > 0)
                    text = string.Format("{0}h {1}m", spanToStart.Hours, spanToStart.Minutes);
                else if (spanToStart.Minutes > 0)
                    text = string.Format("{0}m {1}s", spanToStart.Minutes, spanToStart.Seconds);
                else
                    text = string.Format("{0}s", spanToStart.Seconds);
            }
            else
            {
                Safe.SetActive(StartsIn_Group, false);
                // After the start, the remaining time shows up to three units, so 2 h 5 m 9 s
                // gives "2h 5m 9s". Once endTime has passed the span is negative and the localized
                // expired text is shown instead.
                TimeSpan span = eventSave.endTime - timeNow;
                if (span >= new TimeSpan(0))
                {
                    if (span.Days > 0)
                        text = string.Format("{0}d {1}h {2}m", span.Days, span.Hours, span.Minutes);
                    else if (span.Hours > 0)
                        text = string.Format("{0}h {1}m {2}s", span.Hours, span.Minutes, span.Seconds);
                    else if (span.Minutes > 0)
                        text = string.Format("{0}m {1}s", span.Minutes, span.Seconds);
                    else
                        text = string.Format("{0}s", span.Seconds);
                }
                else
                {
                    text = pellaNo.gtVariableTable.GetString(gtHelpers.Hash("general_event_expired"));
                }
            }

            TimeRemainingText.text = text;
        }
    }

    /// <summary>
    /// Animates the displayed points. While pointsCollectedLast differs from pointsCollected it is
    /// stepped toward it each frame and the growing effects are on; once the two are equal the
    /// effects switch off and nothing moves.
    /// </summary>
    private void UpdateProgressBar()
    {
        if (currentEvent == null || ProgressBar == null)
            return;

        StarEventManager.EventSave eventSave = StarEventManager.Instance.GetCurrentEventSave();
        if (eventSave == null)
            return;

        if (eventSave.pointsCollectedLast == eventSave.pointsCollected)
        {
            // Not growing, so disable our growing effect
            if (ProgressGrowingActivateObj != null && ProgressGrowingActivateObj.activeSelf)
                ProgressGrowingActivateObj.SetActive(false);

            if (ProgressGrowingParticleSystemsGroup != null)
            {
                // Cached on first use and shared with the growing branch below.
                if (ProgressGrowingParticleSystems == null)
                    ProgressGrowingParticleSystems = ProgressGrowingParticleSystemsGroup.GetComponentsInChildren<ParticleSystem>();

                foreach (ParticleSystem particles in ProgressGrowingParticleSystems)
                {
                    particles.enableEmission = false;
                }                
            }
            return;
        }
        
        // Growing, so make sure anything particles have been activated, luminous grow effect, probably other things.
        if (ProgressGrowingActivateObj != null && !ProgressGrowingActivateObj.activeSelf)
            ProgressGrowingActivateObj.SetActive(true);

        if (ProgressGrowingParticleSystemsGroup != null
            && ProgressBar.GetComponent<RectTransform>() != null
            && ProgressGrowingParticleSystemsGroup.GetComponent<RectTransform>() != null)
        {
            Vector3[] ProgressBarCorners = new Vector3[4];
            ProgressBar.GetComponent<RectTransform>().GetLocalCorners(ProgressBarCorners);

            Vector3 _0_leftSpot = (ProgressBarCorners[0] + ProgressBarCorners[1]) * 0.5f;
            Vector3 _1_rightSpot = (ProgressBarCorners[2] + ProgressBarCorners[3]) * 0.5f;

            // Places the particle group at the bar's current fill point between the edge
            // midpoints; fillAmount 0.25 puts it a quarter of the way from left to right.
            ProgressGrowingParticleSystemsGroup.GetComponent<RectTransform>().localPosition = Vector3.Lerp(
                _0_leftSpot, _1_rightSpot, ProgressBar.fillAmount);
            
            if (ProgressGrowingParticleSystems == null)
                ProgressGrowingParticleSystems = ProgressGrowingParticleSystemsGroup.GetComponentsInChildren<ParticleSystem>();

            foreach (ParticleSystem particles in ProgressGrowingParticleSystems)
            {
                particles.enableEmission = true;
            }
        }

        // Picks the reward segment the fill is in, clamped so a fill of 1 maps to the last reward.
        // With 4 rewards, a fill of 0.6 gives index 2.
        int rewardIndex = Mathf.Clamp((int)(ProgressBar.fillAmount * currentEvent.rewardItems.Length), 0, currentEvent.rewardItems.Length - 1);
        // Speed scales with that reward's target and is floored at 1, so a zero target still
        // moves.
        float collectAmount = Mathf.Max(currentEvent.rewardItems[rewardIndex].collectAmount, 1);

        if (eventSave.pointsCollectedLast < eventSave.pointsCollected)
        {            
            // Moves collectAmount * ProgressBarFillRate points per second, clamped so it never
            // passes pointsCollected. With collectAmount 100 and rate 0.75 that is 75 points per
            // second, so a full segment takes about 1.33 s.
            eventSave.pointsCollectedLast = Mathf.Min(eventSave.pointsCollectedLast + (collectAmount * ProgressBarFillRate * Time.deltaTime), eventSave.pointsCollected);
        }
        else
        {
            // The same rate counts down when the saved total is below the displayed one, and stops
            // at pointsCollected.
            eventSave.pointsCollectedLast = Mathf.Max(eventSave.pointsCollectedLast - (collectAmount * ProgressBarFillRate * Time.deltaTime), eventSave.pointsCollected);
        }
    }

    // MESSAGES
    public void OnOkayButton()
    {
        // Unregisters from the back-key stack, then destroys the dialog; destruction runs
        // OnDestroy, which clears Instance and re-enables input.
        BackKeyManager.Instance.RemoveFromStack(gameObject);

        Destroy(gameObject);
    }
}
