/*
 * A pooled, tappable reward pickup. Initialize resets its state, picks its icon and launches it
 * with a random velocity scaled to the scene. Update then moves it inside the scene bounds,
 * bouncing off the side walls, floor and ceiling. Once it lands it bobs until its lifetime runs
 * out. Trigger, reached by a tap or a timeout, grants the reward to the player or to an NPC and
 * shows the value. Update then returns the object to the "Doobers" pool after DeathTime seconds.
 * Because the object is reused from a pool, Initialize must run each time it is taken out.
 */
using System;
using UnityEngine;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.GameSystems;
using UnityEngine.UI;

public class StarRewardObject : MonoBehaviour
{
    /// <summary>
    /// Maps an amount threshold to an icon. Initialize uses the last entry whose threshold is
    /// strictly below the amount.
    /// </summary>
    [Serializable]
    public struct RewardGraphics
    {
        public int minAmountThreshold;
        public string spriteName;

        /// <summary>
        /// The argument is ignored, and both fields are set to empty values.
        /// </summary>
        public RewardGraphics(int lol)
        {
            minAmountThreshold = 0;
            spriteName = string.Empty;
        }

        public RewardGraphics(RewardGraphics rhs)
        {
            minAmountThreshold = rhs.minAmountThreshold;
            spriteName = rhs.spriteName;
        }
    }

    int rewardValue;
    string rewardType;
    /// <summary>
    /// A negative value means the player receives the reward. Any other value indexes the NPC
    /// manager's npcList.
    /// </summary>
    int npcIndex = -1;
    /// <summary>
    /// Seconds alive before triggering, counted only while not paused.
    /// </summary>
    float rewardLifeTime;
    /// <summary>
    /// Seconds since triggering. The object is released once this exceeds DeathTime.
    /// </summary>
    float rewardDeathTime;

    bool isFlying;
    bool isTriggered;
    bool isPaused;
    Vector2 currentPosition = Vector2.zero;
    Vector2 currentDimensions = Vector2.zero;
    Vector2 velocity = Vector2.zero;
    public Vector2 maxLaunchSpeed = new Vector2(60, 60);
    public float gravity = 10.0f;
    public float lifeTime = 15.0f;
    float DeathTime = 5.0f;
    /// <summary>
    /// Horizontal scale of the scene background. It is applied to the object, its text, its launch
    /// speed and, on 2x devices, its gravity.
    /// </summary>
    float scaleItem;

    public ParticleSystem idleParticles;
    public ParticleSystem tappedParticles;
    public Color particleColor;
    public Text m_TextValue;
    Vector3 textDefaultScale = Vector3.zero;
    public RewardGraphics[] RewardIcons;
    float defaultGravity = 0.0f;
    Vector3 defaultScale = Vector3.zero;

    public string RewardType { get { return rewardType; } }

    public void Awake()
    {
        // The inspector values are kept so that Initialize can rescale them each time without
        // compounding the scale.
        defaultGravity = gravity;
        defaultScale = transform.localScale;
    }

    public void Update()
    {
        // Without a scene there are no bounds to move within, so the frame is skipped.
        if (gtGameManager.currentLocation == null || gtGameManager.currentLocation.HasScene() == false)
        {
            gtLogger.LogWarning("rendering", "Game manager's current location is null!");
            return;
        }

        if (isTriggered)
        {
            rewardDeathTime += Time.deltaTime;

            // After DeathTime, five seconds by default, the object goes back to the pool and is
            // removed from the reward manager.
            if (rewardDeathTime > DeathTime)
            {
                StarGameManager.Instance.GetComponent<StarObjectPool>().FreeObjectFromObjectPool(this, "Doobers");
                gtStaticComponent<gtRewardManager>.Instance.RemoveRewardObject(this);
            }
        }
        else
        {
            if (isPaused == false)
            {
                rewardLifeTime += Time.deltaTime;
            }

            // All bounds are fractions of the scene size measured from the scene's centre. The
            // walls are half the width to each side, the floor is 0.35 of the height below the
            // centre and the ceiling is 0.45 of the height above it.
            float bgFullHeight = gtGameManager.currentLocation.GetSceneBounds().size.y;
            float bgFullWidth = gtGameManager.currentLocation.GetSceneBounds().size.x;
            float bgY = gtGameManager.currentLocation.GetScenePos().y;
            float bgX = gtGameManager.currentLocation.GetScenePos().x * gameObject.transform.lossyScale.x;
            float sceneBGLeftBound = 0.5f;
            float sceneBGNaturalFallLimit = 0.35f;
            float sceneBGHighestJumpLimit = 0.45f;

            if (isFlying)
            {
                // Position moves by velocity in units per second, while gravity is taken off
                // velocity.y once per frame.
                currentPosition += velocity * Time.deltaTime;
                velocity.y -= gravity;

                // Ends the flight when the object has no velocity at all and sits lower than 0.347
                // of the height below the centre, placing it on that line.
                if (velocity.y == 0 && velocity.x == 0 && currentPosition.y < bgY - (bgFullHeight * 0.347f))
                {
                    isFlying = false;
                    currentPosition.y = bgY - (bgFullHeight * 0.347f);
                }
                else
                {
                    // Test for x values
                    if (currentPosition.x - (currentDimensions.x / 2) < bgX - (bgFullWidth * sceneBGLeftBound))
                    {
                        currentPosition.x = (bgX - (bgFullWidth * sceneBGLeftBound)) + (currentDimensions.x / 2);
                        velocity.x *= -1;
                    }
                    else if (currentPosition.x + (currentDimensions.x / 2) > bgX + (bgFullWidth * sceneBGLeftBound))
                    {
                        currentPosition.x = (bgX + (bgFullWidth * sceneBGLeftBound)) - (currentDimensions.x / 2);
                        velocity.x *= -1;
                    }

                    if (currentPosition.y < bgY - (bgFullHeight * sceneBGNaturalFallLimit) && velocity.y < 0)
                    {
                        currentPosition.y = bgY - (bgFullHeight * sceneBGNaturalFallLimit);
                        // Bounces with 55% of the falling speed. For example, a fall at -80 gives
                        // 44, which is under 50, so the object lands; a fall at -200 gives 110, so
                        // it keeps bouncing.
                        velocity.y *= -0.55f;

                        if (velocity.y < 50)
                        {
                            isFlying = false;
                        }

                        // Friction on the floor takes 15 off the horizontal speed on weak bounces
                        // and 6 on stronger ones, clamping at zero so the direction never flips.
                        if (Mathf.Abs(velocity.y) < gravity)
                        {
                            if (velocity.x > 0)
                            {
                                velocity.x = Mathf.Max(velocity.x - 15, 0);
                            }

                            else if (velocity.x < 0)
                            {
                                velocity.x = Mathf.Min(velocity.x + 15, 0);
                            }
                        }
                        else
                        {
                            if (velocity.x > 0)
                            {
                                velocity.x = Mathf.Max(velocity.x - 6, 0);
                            }
                            else if (velocity.x < 0)
                            {
                                velocity.x = Mathf.Min(velocity.x + 6, 0);
                            }
                        }
                    }

                    else if (currentPosition.y > bgY + (bgFullHeight * sceneBGHighestJumpLimit) && velocity.y > 0)
                    {
                        currentPosition.y = bgY + (bgFullHeight * sceneBGHighestJumpLimit);
                        velocity.y *= -1;
                    }
                }
            }
            else
            {
                // Once landed, velocity.y is reused as a phase counter. The object bobs up and
                // down by 5 units around the floor line, and its x position stays fixed.
                velocity.y += 0.5f;

                currentPosition.y = Mathf.Cos(velocity.y * 0.1f) * 5 + (-bgFullHeight * 0.35f) + bgY;

                // Auto-collects once lifeTime seconds have passed, 15 by default.
                if (rewardLifeTime >= lifeTime)
                {
                    Trigger();
                }
            }

            transform.position = currentPosition;
        }
    }

    /// <summary>
    /// While paused the lifetime stops counting, so the object never auto-triggers; movement
    /// continues as usual.
    /// </summary>
    public void PauseAutoTrigger(bool set_paused)
    {
        isPaused = set_paused;
    }

    public void TriggerOnClick()
    {
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnCurrencyCollect, rewardType);
        Trigger();

        // Drain energy
        if (StarPlayerInfo.Instance.m_EnergyTime != 0)
        {
            // Takes up to 5 off the player's energy time, never below zero.
            StarPlayerInfo.Instance.m_EnergyTime -= Math.Min(StarPlayerInfo.Instance.m_EnergyTime, 5);
        }
    }

    public void Trigger()
    {
        // Guards against granting the reward twice.
        if (isTriggered) return;

        // Reset raycaster
        this.GetComponent<GraphicRaycaster>().enabled = false;

        Animator animator = gameObject.GetComponent<Animator>();
        animator.SetInteger("play", 1);
        tappedParticles.Play();
        idleParticles.Stop();
        idleParticles.Clear(true);
        idleParticles.gameObject.SetActive(false);

        // Hide the graphic icon
        gameObject.transform.GetChild(0).localScale = new Vector2(0, 0);

        // Show the text value
        if (m_TextValue)
        {
            // A zero scale marks that the default has not been stored yet, so the text's original
            // scale is captured on the first trigger.
            if (textDefaultScale == Vector3.zero)
            {
                textDefaultScale = m_TextValue.transform.localScale;
            }
            m_TextValue.transform.localScale = textDefaultScale * scaleItem;
            m_TextValue.text = "+ " + rewardValue.ToString();
        }

        if (npcIndex < 0)
        {
            StarGameManager.Instance.m_Player.Reward(rewardType, rewardValue);
        }
        else
        {
            StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[npcIndex].Reward(rewardType, rewardValue);
            StarGameManager.Instance.GetComponent<StarNPCManager>().SaveDetails();
        }

        // Flag this reward object that it is triggered, the update function should handle death
        isTriggered = true;
    }

    /// <summary>
    /// Releases the object at once and, if it had not yet been triggered, grants the reward without
    /// the tap particles or the value text. If it was already triggered, it is only released.
    /// </summary>
    public void MaxQuickTrigger()
    {
        StarGameManager.Instance.GetComponent<StarObjectPool>().FreeObjectFromObjectPool(this, "Doobers");
        gtStaticComponent<gtRewardManager>.Instance.RemoveRewardObject(this);
        if (isTriggered) return;

        // Reset raycaster
        this.GetComponent<GraphicRaycaster>().enabled = false;

        Animator animator = gameObject.GetComponent<Animator>();
        animator.SetInteger("play", 1);
        idleParticles.Stop();
        idleParticles.Clear(true);
        idleParticles.gameObject.SetActive(false);

        // Hide the graphic icon
        gameObject.transform.GetChild(0).localScale = new Vector2(0, 0);

        if (npcIndex < 0)
        {
            StarGameManager.Instance.m_Player.Reward(rewardType, rewardValue);
        }
        else
        {
            StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[npcIndex].Reward(rewardType, rewardValue);
            StarGameManager.Instance.GetComponent<StarNPCManager>().SaveDetails();
        }

        // Flag this reward object that it is triggered, the update function should handle death
        isTriggered = true;
    }

    /// <summary>
    /// Resets every piece of state, because a pooled object keeps the values from its last use.
    /// </summary>
    public void Initialize(int _amount, string _rewardType, int _npcIndex = -1)
    {
        rewardType = _rewardType;
        rewardValue = _amount;
        npcIndex = _npcIndex;
        currentPosition = transform.position;

        isFlying = true;
        isTriggered = false;
        isPaused = false;
        rewardDeathTime = 0;
        rewardLifeTime = 0;
        currentDimensions = Vector2.zero;
        velocity = Vector2.zero;

        // Ensure raycaster is working again!
        this.GetComponent<GraphicRaycaster>().enabled = true;

        // Ensure Animator is playing Idle Just in case
        Animator animator = gameObject.GetComponent<Animator>();
        animator.SetInteger("play", 0);
        idleParticles.gameObject.SetActive(true);
        idleParticles.Play();

        // Relationship and project rewards overwrite entry 0's sprite. For a relationship reward
        // this depends on the contact's type; for a project reward it depends on the active
        // project's genre.
        if(gameObject.name.Contains("RelationshipReward"))
        {
            StarContactManager.ContactDefinition contactDefinition = StarGameManager.Instance.GetComponent<StarContactManager>().FindContact(_npcIndex);

            if(contactDefinition != null)
            {
                if(contactDefinition.type == StarContactManager.ContactDefinition.ContactType.Professional)
                {
                    RewardIcons[0].spriteName = "dSocialS";
                }
                else if(contactDefinition.type == StarContactManager.ContactDefinition.ContactType.Romantic)
                {
                    RewardIcons[0].spriteName = "dRomanceS";
                }
            }
        }

        if (gameObject.name.Contains("ProjectReward"))
        {
            ProjectInstance currProject = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;

            if (currProject != null)
            {
                if(currProject.projectDef.genre == "date")
                {
                    RewardIcons[0].spriteName = "dRomanceS";
                }
                else if(currProject.projectDef.genre == "hangout")
                {
                    RewardIcons[0].spriteName = "dSocialS";
                }
            }
        }

        // Find the proper sprite index
        string spriteName = string.Empty;
        // Keeps the last matching entry, so the entries are expected in ascending threshold order.
        // For example, with thresholds 0, 10 and 50 an amount of 10 picks the first entry, since
        // 10 > 10 is false. If no entry matches, the sprite name stays empty.
        for (int index = 0; index < RewardIcons.Length; ++index)
        {
            if (_amount > RewardIcons[index].minAmountThreshold)
            {
                spriteName = RewardIcons[index].spriteName;
            }
        }

        // Show the graphic icon
        gameObject.transform.GetChild(0).localScale = new Vector2(1, 1);

        gameObject.transform.GetChild(0).GetComponent<StarUIImage>().SwapSprite(spriteName);
        gameObject.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

        scaleItem = SceneCamera.Instance.UnitySceneBackground.transform.localScale.x;

        this.GetComponent<Canvas>().sortingOrder = 0;

        // Gravity is rescaled only on 2x devices; on other devices it keeps its current value.
        if (gtHelpers.GetIs2xDevice())
        {
            gravity = defaultGravity * scaleItem;
        }

        transform.localScale = defaultScale * scaleItem;
        // With the default maximum of (60, 60), the launch has a horizontal speed between -60 and
        // 60 and an upward speed between 30 and 60, which is then multiplied by the scene scale.
        velocity.x = gtHelpers.Random_NextInt(-1 * (int)maxLaunchSpeed.x, (int)maxLaunchSpeed.x);
        velocity.y = gtHelpers.Random_NextInt((int)maxLaunchSpeed.y / 2, (int)maxLaunchSpeed.y);
        velocity *= scaleItem;
        // The size in world units that the wall checks in Update use.
        currentDimensions = this.GetComponent<RectTransform>().sizeDelta * gameObject.transform.lossyScale.x;

        m_TextValue.color = particleColor;
    }
}
