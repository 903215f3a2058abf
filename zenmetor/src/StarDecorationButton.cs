/*
 * The button on a decoration that opens a curved fan of option buttons. option_btns[0] is Buy or
 * Select and option_btns[1] is Cancel, so SetupOptions needs at least two. Click previews the
 * decoration and then uses SendMessage so that a StarCarColorPicker on the same object can set up
 * and show its colors alongside these options. While the fan is open, sceneCam.isHudCamera is
 * true, and StarHuntAndPeck ignores clicks during that time. The default buy path checks and
 * spends the cost, grants the style reward, and marks the decoration owned only once the spend
 * succeeds.
 */
using UnityEngine;
using System;
using pellaNo;
using pellaNo.Utilities;
using pellaNo.Manager;
using pellaNo.Objects;

public class StarDecorationButton : MonoBehaviour {
	
    public int directionOverride;
    public bool isCar;

    /// <summary>
    /// The fan opens from x -400 when it goes left and from x 40 when it goes right, always 30 up.
    /// </summary>
    static readonly float xLeftOffset = -400f;
    static readonly float xRightOffset = 40f;
    static readonly float yOffset = 30f;

    public StarDecorationOption[] option_btns;
    public StarDecoration decoration_comp;
    
    bool isShowingOptions;

    bool inverted;

    SceneCamera sceneCam;
    StarChatCamera chatCam;
	
	void Start () {
        for (int i = 0; i < option_btns.Length; i++) {
            StarDecorationOption option = option_btns [i];

            if (option != null) {
                option.Setup();
                option.gameObject.SetActive (false);
            }
        }
        
        sceneCam = SceneCamera.Instance;
        // Needs a GameObject named SceneHudCanvas carrying a StarChatCamera.
        chatCam  = GameObject.Find("SceneHudCanvas").GetComponent<StarChatCamera>();
    }

    void Update () {
    }

    /// <summary>
    /// Old callbacks are removed first, because this runs again on every car color selection and
    /// they would otherwise stack up. An owned decoration gets Select wired to cb_onSelectOpt. An
    /// unowned one gets Buy wired to cb_onBuyOpt, or to BuyDecorationCallback, with costItem as the
    /// event data. If decoration_comp is null, button 0 gets no callbacks.
    /// </summary>
    public void SetupOptions (ChatCostItem costItem, gtEventHandler.CallbackFunction cb_onSelectOpt = null, gtEventHandler.CallbackFunction cb_onBuyOpt = null, gtEventHandler.CallbackFunction cb_onCancelOpt = null) {
        option_btns[0].RemoveCallbacks(EDecorationState_Type.NotOwned);
        option_btns[0].RemoveCallbacks(EDecorationState_Type.Owned);
        
        if (decoration_comp != null) {
            if (decoration_comp.isOwned) {
                option_btns [0].decoState = (int)EDecorationState_Type.Owned;
                option_btns [0].AddCallback (EDecorationState_Type.Owned, cb_onSelectOpt);
                option_btns [0].ClearStyle();
                option_btns [0].SetOptionText("Select");
            }
            else {
                option_btns [0].decoState = (int)EDecorationState_Type.NotOwned;
                if (cb_onBuyOpt != null) {
                    option_btns[0].AddCallback(EDecorationState_Type.NotOwned, cb_onBuyOpt, costItem);
                }
                else {
                    option_btns[0].AddCallback(EDecorationState_Type.NotOwned, BuyDecorationCallback, costItem);
                }
                
                option_btns [0].StyleOption (costItem);
                option_btns [0].SetOptionText ("Buy");
            }
        }

        // The Cancel button is cleared and rewired the same way, using CancelCallback as the
        // default.
        option_btns[1].EventHandler.RemoveCallbacks(EDecorationState_Type.Cancel);
        option_btns [1].decoState = (int)EDecorationState_Type.Cancel;

        if (cb_onCancelOpt != null) {
            option_btns[1].EventHandler.AddCallback(EDecorationState_Type.Cancel, cb_onCancelOpt, null, true);
        }
        else {
            option_btns[1].EventHandler.AddCallback(EDecorationState_Type.Cancel, CancelCallback, null, true);
        }
    }

    /// <summary>
    /// Asks the parent decoration to hide; StarDecoration ignores this once the decoration is
    /// owned.
    /// </summary>
    void CancelCallback (gtEvent evt) {
        if (transform.parent != null) {
            transform.parent.SendMessage("HideDecoration");
        }
    }
    
    /// <summary>
    /// The reward and analytics fire when SpendCost is called, while ownership waits for
    /// onPurchaseCallback. If the player cannot afford it, the preview is hidden; for cars, a
    /// picker found on the decoration's object is asked to cancel, and the decoration is hidden
    /// when there is none.
    /// </summary>
    void BuyDecorationCallback (gtEvent data) {
        if (data.UserData is ChatCostItem) {
            ChatCostItem costItem = data.UserData as ChatCostItem;
            if (StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash(costItem.costName), costItem.costValue)) {
                StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash(costItem.costName), costItem.costValue, onPurchaseCallback, this.gameObject.name, costItem);
                gtStaticComponent<gtRewardManager>.Instance.GenerateReward(new Vector2(transform.position.x, transform.position.y), "style", decoration_comp.styleReward);
                StarAnalyticsEvents.SinkEvent(costItem.costName, "decoration", this.gameObject.name, "decoration", costItem.costValue, "self");
            } 
            else if (decoration_comp != null) {
                if (!isCar) {
                    decoration_comp.HideDecoration();
                }
                else {
                    StarCarColorPicker carColorPicker = decoration_comp.GetComponent<StarCarColorPicker>();
                    
                    if (carColorPicker != null) {
                        carColorPicker.OnCancelSelection(null);
                    }
                    else {
                        decoration_comp.HideDecoration();
                    }
                }
            }
        }
    }

    /// <summary>
    /// On success, ownership is persisted, the decoration is refreshed (which may hide this button
    /// under hideIfOwned), and the fan closes.
    /// </summary>
    void onPurchaseCallback (bool successful, object dataCallback) {
        if (successful && decoration_comp != null) {
            decoration_comp.SetOwned(true);
            decoration_comp.RefreshDecoration();
            HideOptions();
        }
    }

    /// <summary>
    /// Pans to this button's x at y 0, keeping the camera's depth; car buttons do not pan.
    /// </summary>
    public void Click () {
        Vector3 panTarget = new Vector3(transform.position.x, 0, sceneCam.transform.position.z);

        if (!isCar) {
            sceneCam.PanCameraTo(panTarget, 1.0f);
        }

        if (decoration_comp != null) {
            decoration_comp.ShowDecoration();
        }
        
        // SendMessage reaches every component on this object. SetupDecorationOptions is optional
        // because only a car picker has it. ShowOptions runs both here and on any StarColorPicker.
        SendMessage("SetupDecorationOptions", SendMessageOptions.DontRequireReceiver);
        SendMessage("ShowOptions");
    }

    /// <summary>
    /// A button right of the scene's centre opens leftwards with inverted false. directionOverride
    /// above 0 forces rightwards and below 0 forces leftwards.
    /// </summary>
    public void ShowOptions () {
        if (isShowingOptions) { return; }

        sceneCam.isHudCamera = true;
        Bounds sceneBounds = gtGameManager.currentLocation.GetSceneBounds();
        Vector3 optionOffset;

        if (directionOverride == 0) {
            if (transform.position.x > sceneBounds.center.x) {
                inverted = false;
                optionOffset = new Vector3 (xLeftOffset, yOffset);
            }
            else {
                inverted = true;
                optionOffset = new Vector3 (xRightOffset, yOffset);
            }
        }
        else if (directionOverride > 0) {
            inverted = true;
            optionOffset = new Vector3 (xRightOffset, yOffset);
        }
        else {
            inverted = false;
            optionOffset = new Vector3 (xLeftOffset, yOffset);
        }
        
        for (int i = 0; i < option_btns.Length; ++i) {
            option_btns [i].gameObject.SetActive (true);
            gtTweenObject ObjTween = gtTweener.AddTween (option_btns [i], 300, gtTweener.EProgressStyle.Linear);
            ObjTween.TweenCurved (i, optionOffset.x, optionOffset.y, new Rect (0, 0, 410, 65), 450.0f, false, inverted);
        }

        isShowingOptions = true;
    }

    public void HideOptions () {
        if (!isShowingOptions) { return; }

        sceneCam.isHudCamera = false;
        // Reuses the side chosen at show time through inverted, so the buttons retract along the
        // same curve with the reverse flag set.
        Vector3 optionOffset = inverted ? new Vector3 (xRightOffset, yOffset) : new Vector3 (xLeftOffset, yOffset);
        
        int rotI = 0;
        for (int i = 0; i < option_btns.Length; ++i) {
            gtTweenObject ObjTween = gtTweener.AddTween (option_btns [i], 300, gtTweener.EProgressStyle.Linear);
            ObjTween.TweenCurved (rotI, optionOffset.x, optionOffset.y, new Rect (0, 0, 410, 65), 450.0f, true, inverted);
            ObjTween.WithCallback (RemoveOptionButton);
            rotI++;
        }
        isShowingOptions = false;
    }

    public void RemoveOptionButton (gtTweenEvent pEvent) {
        if (pEvent.Target != null) {
            pEvent.Target.gameObject.SetActive (false);
        }
    }
}
