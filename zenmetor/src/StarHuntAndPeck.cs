/*
 * Plays a Spine reaction when the player clicks and may drop rewards, limited by a per-object
 * cooldown stored in StarPlayerInfo. Start loads the cooldown and reward odds from the list
 * huntandpecks:<object name>_<level name>. It plays animations[0] unless the object is on
 * cooldown, and then hooks animation completion. Each completion returns to animations[0] without
 * looping. Clicks are ignored while the cooldown runs or while a decoration fan holds the HUD
 * camera.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo;

public class StarHuntAndPeck : MonoBehaviour {
    
    public string[] animations;
    
    [System.Serializable]
    public class DooberRewardInfo {
        public string rewardType = string.Empty;
        public float minChance;
        public float maxChance;
    }

    /// <summary>
    /// Cooldown in seconds, read from the first list entry; it stays 0 when no list exists.
    /// </summary>
    int cooldown = 0;

    List<DooberRewardInfo> rewards = new List<DooberRewardInfo>();

    public void OnAnimationFinished(Spine.AnimationState state, int trackIndex, int loopCount) {
        GetComponent<SkeletonAnimation>().state.SetAnimation(0, animations[0], false);
    }
    
    public void OnClick(int index) {
        if (OnCooldown() || SceneCamera.Instance.isHudCamera) { return; }

        GetComponent<SkeletonAnimation>().state.SetAnimation(0, animations[index], false);
        SetCooldown ();

        for (int i = 0; i < rewards.Count; ++i) {
            // chance is picked between min and max, then compared with a roll from 0 to 1.
            float chance = UnityEngine.Random.Range (rewards[i].minChance, rewards[i].maxChance);
            float rand   = UnityEngine.Random.Range (0f, 1.0f);

            // Each loop gives one reward and lowers chance by 1, so values above 1 can pay several
            // times. For example, chance 2.3 with a roll of 0.5 gives rewards at 2.3 and 1.3 and
            // then stops at 0.3, for two in total.
            while (rand < chance) {
                chance--;
                gtStaticComponent<gtRewardManager>.Instance.GenerateReward (transform.position, rewards[i].rewardType, 1);

                StarAnalyticsEvents.SourceEvent (rewards[i].rewardType, "huntpeck", gameObject.name, 1);
            }
        }

        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnHuntPeck, gameObject.name);
    }

    void SetCooldown () {
        StarPlayerInfo.Instance.SetHuntAndPeckCooldown (gameObject.name);
    }

    /// <summary>
    /// On cooldown while fewer seconds than cooldown have passed since the stored last click.
    /// </summary>
    bool OnCooldown () {
        DateTime lastClick = StarPlayerInfo.Instance.GetHuntAndPeckCooldown (gameObject.name);
        DateTime currTime  = gtHelpers.GetCurrentTimeDateTime();

        TimeSpan timeSpan  = currTime.Subtract(lastClick);

        return timeSpan.TotalSeconds < cooldown;
    }
    
    void LoadValues () {
        SList rewards_list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("huntandpecks:" + gameObject.name + "_" + Application.loadedLevelName));
        if (rewards_list == null) { return; }

        cooldown = int.Parse(rewards_list[0]);

        // Entries after the first have the form type=min-max, for example coins=0.5-1.5, and both
        // numbers are parsed culture-invariantly.
        for (int i = 1; i < rewards_list.numItems; ++i) {
            string[] rewardType_chance = rewards_list [i].Split (new char [] {'='});
            string[] chanceMinMax = rewardType_chance [1].Split (new char[] {'-'});

            DooberRewardInfo rewardInfo = new DooberRewardInfo();
            rewardInfo.rewardType       = rewardType_chance [0];
            rewardInfo.minChance        = float.Parse(chanceMinMax [0], System.Globalization.CultureInfo.InvariantCulture);
            rewardInfo.maxChance        = float.Parse(chanceMinMax [1], System.Globalization.CultureInfo.InvariantCulture);

            rewards.Add(rewardInfo);
        }
    }

    void Start () {
        // Without an animation state there is no setup, so rewards and cooldown stay empty.
        if (GetComponent<SkeletonAnimation>().state == null) {
            return;
        }

        LoadValues ();
        
        try {
            if (!OnCooldown()) {
                GetComponent<SkeletonAnimation>().state.SetAnimation(0, animations[0], false);
            }
            GetComponent<SkeletonAnimation>().state.Complete += OnAnimationFinished;
        }
        catch {}
    }

    void Update () {
    }
}
