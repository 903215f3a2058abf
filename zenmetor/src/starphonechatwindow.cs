/*
 * Runs an incoming phone call from a chat node: a popup slides in, the phone rings through the
 * Animator, then the caller icon grows and moves aside while the chat window opens in phone-call
 * style. SetupPhoneCall and SetupSpecificPhoneCall pick a node for the current scene and pass it
 * to BeginPhoneCall, which disables input, builds the caller portrait on phoneIcon and starts
 * ShowPhone. PhonePopupFinished starts the ring, PhoneAnimationCompleteEvent moves the icon and
 * PhoneAnimationComplete opens the chat. ResetPhone tweens back and ResetPhoneFinished restores
 * the values Initialize recorded, removes the portrait and re-enables input.
 */
using AppProtos;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;
using System;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

public class StarPhoneChatWindow : StarChatWindow
{
  /// <summary>
  /// Singleton reference, set by the first Awake and read through Instance.
  /// </summary>
  protected static StarPhoneChatWindow s_PCnstance = null;

  /// <summary>
  /// Set only in Start, where it guards base.Init; the Setup methods call Initialize while it is
  /// still false so the starting positions get recorded.
  /// </summary>
  private bool m_initialized;

  /// <summary>
  /// True from BeginPhoneCall until ResetPhoneFinished; while true, both Setup methods refuse to
  /// start another call.
  /// </summary>
  public bool m_InPhoneCall;

  public gtImage popup;

  public gtImage phoneIcon;

  public gtImage phoneBackground;

  public gtUIText phoneText;

  /// <summary>
  /// The four starting values are recorded by Initialize and restored by ResetPhone and
  /// ResetPhoneFinished.
  /// </summary>
  private float startingAlpha;

  private float startingPopupY;

  private float startingPhoneIconY;

  private float startingPhoneIconX;

  /// <summary>
  /// Pushed to the Animator integer "loopAmount"; ResetPhoneFinished sets it back to 0.
  /// </summary>
  private int loop;

  private ChatNodeData chatInfo;

  /// <summary>
  /// Set when a dialog blocks SetupPhoneCall, so Update retries the call every frame until the
  /// dialog closes.
  /// </summary>
  private bool queue;

  private string callerName = string.Empty;

  /// <summary>
  /// Lets StopPhoneAnimation play the finish state at most once per call; set back to true on
  /// reset.
  /// </summary>
  private bool phoneCallRinging = true;

  public static StarPhoneChatWindow Instance
  {
    get
    {
      if (StarPhoneChatWindow.s_PCnstance == null)
      {
        // Logs a warning and still returns the null reference when no Awake has run yet.
        gtLogger.LogWarning("objects", "Singleton never created: phone chat");
      }
      return StarPhoneChatWindow.s_PCnstance;
    }
  }

  public void Awake()
  {
    if (StarPhoneChatWindow.s_PCnstance != null)
    {
      // Only the first instance is kept; later copies destroy their whole GameObject at once.
      if (StarPhoneChatWindow.s_PCnstance.gameObject != gameObject)
      {
        UnityEngine.Object.DestroyImmediate(gameObject);
      }
    }
    else
    {
      StarPhoneChatWindow.s_PCnstance = this;
    }
  }

  public void Start()
  {
    if (!m_initialized)
    {
      m_initialized = true;
      base.Init(false);
    }
    Animator animator = gameObject.GetComponent<Animator>();
    animator.Play("idle");
    Initialize();
  }

  public void Update()
  {
    if (!queue)
    {
      return;
    }
    // Retried each frame while queued; SetupPhoneCall clears the flag once no dialog is open.
    SetupPhoneCall();
  }

  public void Initialize()
  {
    // Reads the values at call time, so it must run while the popup and icon are still in their
    // resting layout or the reset will return them to the wrong place.
    startingAlpha = phoneBackground.GetComponent<Image>().color.a;
    startingPopupY = popup.gameObject.GetComponent<RectTransform>().anchoredPosition.y;
    startingPhoneIconY = phoneIcon.gameObject.GetComponent<RectTransform>().anchoredPosition.y;
    startingPhoneIconX = phoneIcon.gameObject.GetComponent<RectTransform>().anchoredPosition.x;
    if (phoneText != null)
    {
      phoneText.Start();
    }
  }

  public void StopPhoneAnimation()
  {
    if (!phoneCallRinging)
    {
      return;
    }
    phoneCallRinging = false;
    Animator animator = gameObject.GetComponent<Animator>();
    animator.Play("phone_ring_finished");
  }

  public bool IncrementLoopCounter()
  {
    // Each call raises loopAmount by one, e.g. three calls give 3, until ResetPhoneFinished zeroes
    // it.
    loop++;
    Animator animator = gameObject.GetComponent<Animator>();
    animator.SetInteger("loopAmount", loop);
    return true;
  }

  public bool SetupSpecificPhoneCall(string variableName)
  {
    if (!m_initialized)
    {
      Initialize();
    }
    // Refuses the call while a tweet is open, a call is active, a chat is current, or a chat is
    // waiting to auto-open.
    if (StarHudTweeter.Instance.m_IsTweetOpen || m_InPhoneCall || 
      gtSingleton<StarChatUIManager>.Instance.CheckForCurrentChat() || 
      gtSingleton<StarChatUIManager>.Instance.CheckForValidAutoOpen())
    {
      return false;
    }
    ChatNodeData chatNodeWithVariable = gtSingleton<ChatDataManager>.Instance.GetChatNodeWithVariable(
      gtHelpers.Hash(gtGameManager.currentLocation.SceneName), variableName, 0);
    // Short-circuit: BeginPhoneCall runs only for a non-null node that differs from the node
    // already active.
    return chatNodeWithVariable != null && chatNodeWithVariable != base.ActiveChatNode && this.BeginPhoneCall(chatNodeWithVariable);
  }

  public bool SetupPhoneCall()
  {
    if (!m_initialized)
    {
      Initialize();
    }
    if (gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
    {
      // Queued rather than dropped, so Update tries again later.
      queue = true;
      return false;
    }
    // Cleared before the other checks, so a call blocked by them is not retried.
    queue = false;
    if (StarHudTweeter.Instance.m_IsTweetOpen || m_InPhoneCall || gtSingleton<StarChatUIManager>.Instance.CheckForCurrentChat() || gtSingleton<StarChatUIManager>.Instance.CheckForValidAutoOpen())
    {
      return false;
    }
    ChatNodeData chatNodeForCall = gtSingleton<ChatDataManager>.Instance.GetChatNodeForCall(gtHelpers.Hash(gtGameManager.currentLocation.SceneName), 0);
    return chatNodeForCall != null && chatNodeForCall != base.ActiveChatNode && this.BeginPhoneCall(chatNodeForCall);
  }

  public bool BeginPhoneCall(ChatNodeData chatNode)
  {
    // Input stays disabled until ResetPhoneFinished re-enables it.
    m_InPhoneCall = true;
    StarInputHandler inputHandler = StarGameManager.Instance.GetComponent<StarInputHandler>();
    inputHandler.DisableAll();
    chatInfo = chatNode;
    var isSpecificNpc = chatNode.entityName.Contains("npc_specific_");
    var entityName = chatNode.entityName;
    var npcIndex = -1;
    StarNPCManager.NPCDefinition npcDefinition = null;
    StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
    if (isSpecificNpc)
    {
      // The suffix after the prefix is parsed as the NPC index, e.g. "npc_specific_12" gives 12; a
      // non-numeric suffix makes int.Parse throw.
      npcIndex = int.Parse(chatNode.entityName.Substring("npc_specific_".Length));
      npcDefinition = npcManager.npcList[npcIndex];
      // Every gender other than Female uses the "npc_boy" prefab.
      entityName = npcDefinition.gender != StarNPCManager.NPCDefinition.GenderType.Female ? "npc_boy" : "npc_girl";
    }
    var npcPrefab = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab(entityName);
    if (npcPrefab != null)
    {
      // A new component is added on each call; ResetPhoneFinished destroys it.
      StarNPCComponent starNpcComponent = phoneIcon.gameObject.AddComponent<StarNPCComponent>();
      starNpcComponent.NPCUniqueId = chatNode.entityName;
      starNpcComponent.DisplayPrefab = npcPrefab.prefab;
      starNpcComponent.NPC_Name = npcPrefab.name;
      starNpcComponent.NPC_FameAmount = npcPrefab.fameRank;
      starNpcComponent.Start();
      // Takes the last child of phoneIcon as the portrait spine.
      StarSpineComponent spineComponent = phoneIcon.transform.GetChild(phoneIcon.transform.childCount - 1).GetComponent<StarSpineComponent>();
      // The negative X mirrors the portrait horizontally at 0.38 scale.
      spineComponent.gameObject.transform.localScale = new Vector2(-0.38f, 0.38f);
      var positionForX = spineComponent.gameObject.transform.localPosition;
      var positionForY = spineComponent.gameObject.transform.localPosition;
      // Shifts the portrait down by 80% of this window's height, e.g. a height of 100 lowers it by
      // 80.
      var y = positionForY.y - GetComponent<RectTransform>().sizeDelta.y * 0.8f;
      Vector2 newPosition = new Vector2(positionForX.x, y);
      spineComponent.gameObject.transform.localPosition = newPosition;
      // Drawn on the "Hud" sorting layer with order 2 so it sits with the HUD.
      spineComponent.gameObject.GetComponent<Renderer>().sortingLayerName = "Hud";
      spineComponent.gameObject.GetComponent<Renderer>().sortingOrder = 2;
      if (isSpecificNpc)
      {
        var npcCustomizations = npcManager.GetNPCCustomizations(npcIndex);
        spineComponent.UpdateCustomizations(npcCustomizations, string.Empty);
        spineComponent.defaultAnimationName = "PhoneIdle";
        // Replaces the prefab's generic id, name and fame with the values of the specific NPC
        // definition.
        starNpcComponent.NPCUniqueId = "npc_specific_" + npcIndex;
        starNpcComponent.NPC_Name = npcDefinition.GetFullName();
        starNpcComponent.NPC_FameAmount = npcDefinition.fame;
      }
      else
      {
        spineComponent.defaultAnimationName = "PhoneIdle";
      }
      // Kept for PhoneAnimationComplete, which sets it as the chat speaker name.
      callerName = starNpcComponent.NPC_Name;
      phoneText.Colour = Color.white;
      phoneText.text.text = starNpcComponent.NPC_Name + "\n " + gtVariableTable.GetString("is_calling");
    }
    else
    {
      // Without a prefab no portrait is built and the raw entity name is shown.
      callerName = chatNode.entityName;
      phoneText.Colour = Color.white;
      phoneText.text.text = chatNode.entityName + "\n " + gtVariableTable.GetString("is_calling");
    }
    ShowPhone(chatNode);
    return true;
  }

  public void AddClosedCallback(gtEventHandler.CallbackFunction func)
  {
    base.ChatWindow.AddCallback(stChatEventType.Closed, func);
  }

  private void ShowPhone(ChatNodeData chatNode)
  {
    // Slides the popup to Y -225; the node is passed as callback data to PhonePopupFinished.
    gtTweener.AddTween(popup, 300.0, gtTweener.EProgressStyle.EaseOut, true, true).TweenYRect(-225f).WithCallback(PhonePopupFinished, chatNode);
  }

  public void PhonePopupFinished(gtEvent e)
  {
    Animator animator = gameObject.GetComponent<Animator>();
    // The ring sound started here is stopped in PhoneAnimationComplete.
    StarSFXManager.TriggerSFX(sfxTriggerEvent.OnPhoneRing, null);
    animator.Play("phone_ring");
  }

  public bool PhoneAnimationCompleteEvent()
  {
    phoneCallRinging = false;
    float phoneIconY = 0f;
    // Aspect 16:9 (about 1.78) gives 260, 4:3 (about 1.33) gives 400, and 1.3 or less keeps 0.
    if (Camera.main.aspect >= 1.7)
    {
      phoneIconY = 260f;
    }
    else if (Camera.main.aspect > 1.3)
    {
      phoneIconY = 400f;
    }
    // Only this tween carries the callback, so PhoneAnimationComplete runs once; the others scale
    // the icon and fade the background and text in parallel.
    gtTweener.AddTween(phoneIcon, 500.0, gtTweener.EProgressStyle.EaseIn, true, true)
      .TweenYRect(phoneIconY).TweenXRect(-230f).WithCallback(PhoneAnimationComplete);
    gtTweener.AddTween(phoneIcon, 500.0, gtTweener.EProgressStyle.EaseIn, true, false).TweenScaleY(2f).TweenScaleX(2f);
    gtTweener.AddTween(phoneBackground, 300.0, gtTweener.EProgressStyle.EaseIn, true, false).TweenAlpha(0f);
    gtTweener.AddTween(phoneText, 300.0, gtTweener.EProgressStyle.EaseIn, true, false).TweenAlpha(0f);
    return true;
  }

  public void PhoneAnimationComplete(gtEvent e)
  {
    m_InPhoneCall = true;
    base.ChatWindow.SetSpeakerName(callerName);
    base.ChatWindow.SetStyle(StarChatUIObject.ChatWindowStyle.PhoneCall);
    StarSFXManager.StopSFX(sfxTriggerEvent.OnPhoneRing);
    // Fills the chat window from the node stored by BeginPhoneCall.
    RefreshUI(chatInfo);
    AutoOpen();
  }

  public void ResetPhone()
  {
    // ResetPhoneFinished runs when the icon reaches its starting position.
    gtTweener.AddTween(phoneIcon, 500.0, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(startingPhoneIconY).TweenXRect(startingPhoneIconX).WithCallback(ResetPhoneFinished);
    gtTweener.AddTween(popup, 500.0, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(startingPopupY);
    gtTweener.AddTween(phoneIcon, 500.0, gtTweener.EProgressStyle.EaseIn, true, false).TweenScaleY(0.5f).TweenScaleX(0.5f);
  }

  public void ResetPhoneFinished(gtEvent e)
  {
    Color color = phoneBackground.GetComponent<Image>().color;
    // Restores the background alpha that PhoneAnimationCompleteEvent faded to 0.
    phoneBackground.GetComponent<Image>().color = new Color(color.r, color.g, color.b, startingAlpha);
    popup.rectTransform.anchoredPosition = new Vector2(popup.rectTransform.anchoredPosition.x, startingPopupY);
    phoneIcon.LocalScale = new Vector2(0.5f, 0.5f);
    phoneIcon.rectTransform.anchoredPosition = new Vector2(startingPhoneIconX, startingPhoneIconY);
    // Removes the component BeginPhoneCall added.
    UnityEngine.Object.Destroy(phoneIcon.GetComponent<StarNPCComponent>());
    if (phoneIcon.transform.childCount > 0)
    {
      GameObject spineObject = phoneIcon.transform.GetChild(phoneIcon.transform.childCount - 1).gameObject;
      // Destroys the last child only if it carries a spine component, so other children of the
      // icon remain.
      if (spineObject.GetComponent<StarSpineComponent>())
      {
        UnityEngine.Object.Destroy(spineObject);
      }
    }
    m_InPhoneCall = false;
    loop = 0;
    phoneCallRinging = true;
    Animator animator = gameObject.GetComponent<Animator>();
    // The Animator is zeroed along with the counter before returning to idle.
    animator.SetInteger("loopAmount", loop);
    animator.Play("idle");
    StarInputHandler inputHandler = StarGameManager.Instance.GetComponent<StarInputHandler>();
    inputHandler.EnableAll();
  }
}
