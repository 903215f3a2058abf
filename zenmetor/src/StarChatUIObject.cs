/*
 * Drives one animated chat bubble through its open and close sequence and manages its rows of
 * option buttons. Opening runs as a coroutine: it locks game input, has the chat camera zoom in,
 * reparents the bubble into the screen-space mainChat, then tweens its size, fades its texts in
 * and slides the options out. Closing runs the same chain backwards through callbacks, and the
 * state field decides which step may start. Option buttons are first built into a waiting list and
 * then swapped into the shown list, so new choices can be prepared while the old ones are still on
 * screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Objects;
using pellaNo;
using pellaNo.UI;

/// <summary>
/// Bubble whose window state, style and option lists all live on this one component, so each open
/// or close tween chain reads and writes the same fields.
/// </summary>
[Serializable]
public class StarChatUIObject : gtUIObject
{
    #region Member variables

    // color list for the ui
    public static readonly Color kUI_StarColourA    = new Color(219f/255f, 188f/255f, 83f/255f);    // mustard yellow
    /// <summary>
    /// The star colours are plain RGB values given as 0–255 bytes divided by 255; alpha is left at
    /// its default of 1.
    /// </summary>
    public static readonly Color kUI_StarColourB    = new Color(43f/255f, 179f/255f, 65f/255f);     // yellow green
    public static readonly Color kUI_StarColourC    = new Color(68f/255f, 140f/255f, 198f/255f);    // purpleish blue
    public static readonly Color kUI_StarColourD    = new Color(161f/255f, 58f/255f, 82f/255f);     // deep strawberry red
    public static readonly Color kUI_StarColourE    = new Color(76f/255f, 81f/255f, 86f/255f);      // cool gray
    public static readonly Color kUI_StarColourNone = new Color(187f/255f, 159f/255f, 239f/255f);   // PLACEHOLDER COLORS, DO NOT USE THIS

    // delay between the squirrel's question and the question options
    public static readonly float OptionBtnTweenTime	= 1000f / 3f;

    /// <summary>
    /// Count sits last, so its integer value equals the number of ranks before it.
    /// </summary>
    public enum FameRank { None, E, D, C, B, A, Count }; // "fame" means "rank"

    // all the chat window style can be found in the chat_window animator

    public enum ChatWindowStyle
    {
        /// <summary>
        /// The integer values are given explicitly, and every Left style directly follows its
        /// right-pointing partner.
        /// </summary>
        Normal = 0,
        NormalLeft = 1,
        QuestStyle = 2,
        QuestLeft = 3,
        RomanceStyle = 4,
        RomanceLeft = 5,
        SocialStyle = 6,
        SocialLeft = 7,
        PhoneCall = 8,
    };

    // The state of the chat window animation
    public enum ChatWindowState
    {
        /// <summary>
        /// Open moves Closed to Zooming to Opening to Opened; closing moves through Closing back to
        /// Closed.
        /// </summary>
        Closing,
        Closed,
        Opening,
        Opened,
        Zooming
    };

    /// <summary>
    /// Fetched in Init, and fetched again in Open if it is still null; SetStartingLook does nothing
    /// while it is null.
    /// </summary>
    protected Animator m_animator;
    /// <summary>
    /// Duration of the size and position tweens on open and close, in the same unit as
    /// fadeInOutTweenTime and OptionBtnTweenTime.
    /// </summary>
    public int openTweenTime = 500;
    public int fadeInOutTweenTime = 150;
    /// <summary>
    /// Size the bubble shrinks back to in Close(gtEvent).
    /// </summary>
    public float chatBoxClosedWidth = 112.0f;
    public float chatBoxClosedHeight = 120.0f;
    /// <summary>
    /// Copied into finalChatBoxOpenedWidth on each transition to screen space; GetChatOpenedHeight
    /// also uses it to estimate line breaks.
    /// </summary>
    public float chatBoxOpenedWidth = 900.0f;
    public float textSideMargin = 100.0f;
    public float textTopBottomMargin = 120.0f;

    /// <summary>
    /// Screen-space holder the bubble is reparented under while it is open; oldParent keeps the
    /// parent to return to.
    /// </summary>
    public GameObject mainChat;
    public GameObject oldParent;
    public gtImage mainBackground;
    public gtImage pointer;                     // The arrow that points at the speaker's mouth
    public gtImage phonePointer;                // The arrow that points at the speaker whom you are talking to on the phone
    public gtImage topBar;                      // The frosted glass top bar
    public gtImage questAlert;
    public gtButton nextPage;
    public gtUIText mainChatContent;
    public gtUIText speakerName;
    public GameObject speakerIconContainer;
    public gtImage fansIcon;
    public gtUIText fansText;
    public gtUIText fansAmount;

    public GameObject optionsButtonContainer;   //Layout for the buttons.
    public StarChatOptionUIObject chatOptionBtnPrefab;
    public GameObject zoomSpot;                 //Position to zoom the camera to (relative to the chat window)

    /// <summary>
    /// Parent's anchored position saved in Open and tweened back to in Close(gtEvent), so the
    /// bubble returns to where it started.
    /// </summary>
    private float previousBoxY;
    private float previousBoxX;

    /// <summary>
    /// Horizontal scale of SceneHudCanvas read in Init; FocusOnText scales the zoom by it.
    /// </summary>
    private float defaultLocalScale = 1.0f;

    /// <summary>
    /// Raised while option buttons tween and cleared once they settle or are deleted, so other code
    /// can ignore clicks on buttons that are still moving.
    /// </summary>
    public bool blockChatInput = false;

    private ChatWindowStyle m_chatWindowStyle;
    /// <summary>
    /// Public and writable; animState only gives a read-only view of the same field.
    /// </summary>
    public ChatWindowState m_windowState = ChatWindowState.Closed;
    public AudioClip phoneCallSound;

    /// <summary>
    /// Buttons currently shown in the bubble.
    /// </summary>
    private List<StarChatOptionUIObject> m_chatOptionObjects = new List<StarChatOptionUIObject>();
    /// <summary>
    /// Buttons built by AddOptionButton and kept inactive until a swap moves them into the shown
    /// list.
    /// </summary>
    private List<StarChatOptionUIObject> m_waitingChatOptionObjects = new List<StarChatOptionUIObject>();

    private float finalChatBoxOpenedWidth;
    /// <summary>
    /// Sound key passed to OpenHelper; OnOpenComplete plays the open sound only when it is
    /// non-zero.
    /// </summary>
    private int chatOpenSFXkey;
    /// <summary>
    /// Kept so a new Open can stop a pending input re-enable left by the previous close.
    /// </summary>
    private Coroutine m_reEnableInputRoutine;

    #endregion

    public ChatWindowState animState
    {
        get { return m_windowState; }
    }

    protected override void Init()
    {
        // Starts each assigned gt element by hand and caches the animator, then lowers the zoom
        // spot on wider screens.
        base.Init();

        // SceneHudCanvas must exist in the scene, or reading its transform fails here.
        GameObject sceneHudCanvas = GameObject.Find("SceneHudCanvas");
        defaultLocalScale = sceneHudCanvas.transform.localScale.x;

        // start all gt elements
        if (mainBackground != null)
        {
            mainBackground.Start();
        }

        if (topBar != null)
        {
            topBar.Start();
        }

        if (nextPage != null)
        {
            nextPage.Start();
        }

        if (mainChatContent != null)
        {
            mainChatContent.Start();
        }

        if (speakerName != null)
        {
            speakerName.Start();
        }
        
        if (fansText != null)
        {
            fansText.Start();
        }

        if (fansAmount != null)
        {
            fansAmount.Start();
        }

        m_animator = GetComponent<Animator>();

        // All three branches lower the zoom spot by the same 80 units, so any aspect ratio of 1.3
        // or more shifts it (a 16:9 screen at about 1.78 matches the first branch) and narrower
        // screens leave it where it is.
        if(Camera.main.aspect >= 1.7f)
        {
            if (zoomSpot != null)
            {
                zoomSpot.GetComponent<RectTransform>().anchoredPosition = new Vector2(zoomSpot.GetComponent<RectTransform>().anchoredPosition.x, zoomSpot.GetComponent<RectTransform>().anchoredPosition.y - 80);
            }
        }
        else if(Camera.main.aspect >= 1.5f)
        {
            if (zoomSpot != null)
            {
                zoomSpot.GetComponent<RectTransform>().anchoredPosition = new Vector2(zoomSpot.GetComponent<RectTransform>().anchoredPosition.x, zoomSpot.GetComponent<RectTransform>().anchoredPosition.y - 80);
            }
        }
        else if (Camera.main.aspect >= 1.3f)
        {
            if (zoomSpot != null)
            {
                zoomSpot.GetComponent<RectTransform>().anchoredPosition = new Vector2(zoomSpot.GetComponent<RectTransform>().anchoredPosition.x, zoomSpot.GetComponent<RectTransform>().anchoredPosition.y - 80);
            }
        }
    }

    #region Public functions

    /// <summary>
    /// Raises a click touch event with this object as target whenever the window is not Closing.
    /// </summary>
    public void OnClick()
    {
        if(m_windowState != ChatWindowState.Closing || m_windowState == ChatWindowState.Zooming)
        {
            gtTouchEvent evt = new gtTouchEvent(ETouchEvent_Type.Click, Vector3.zero, gameObject);
            Raise(evt);
        }
    }

    public void OnTouchOff()
    {
        gtTouchEvent evt = new gtTouchEvent(ETouchEvent_Type.Off, Vector3.zero, gameObject);
        Raise(evt);
    }

    //This is safer for animations, particle effects in 3D space
    void TransitionToScreenSpace(Vector3 canvasLocalScale)
    {
        // The animator is turned off while the bubble changes parent so it cannot write the
        // transform in the middle of the move.
        m_animator.enabled = false;
        oldParent = transform.parent.gameObject;
        Vector2 initialPos = transform.GetComponent<RectTransform>().anchoredPosition;
        // Passing true keeps the bubble's world position; mainChat's anchored position is then set
        // to the change in the bubble's own anchored position caused by the new parent.
        transform.SetParent(mainChat.transform, true);   
        mainChat.transform.GetComponent<RectTransform>().anchoredPosition = transform.GetComponent<RectTransform>().anchoredPosition - initialPos;
        m_animator.enabled = true;

        finalChatBoxOpenedWidth = chatBoxOpenedWidth;

        // Unit scale and zero depth make the bubble sit flat on the canvas at its native size.
        transform.localScale = new Vector3(1, 1, 1);
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
    }

    void TransitionFromScreenSpace()
    {
        // Tweens still running on mainChat are removed first so they cannot move it after it is
        // zeroed below.
        gtTweener.RemoveTween(mainChat);
        transform.SetParent(oldParent.transform, true);

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
        transform.localScale = new Vector3(1, 1, 1);
        mainChat.transform.localPosition = new Vector2(0, 0);
        mainChat.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

        UnfocusOnText();
    }


    /// <summary>
    /// Public entry point for opening; the sound key is stored for OnOpenComplete, and the
    /// coroutine runs on this component.
    /// </summary>
    public void OpenHelper(int openSoundKey)
    {
        chatOpenSFXkey = openSoundKey;
        StartCoroutine(Open());
    }

    //Open the chat window
    IEnumerator Open()
    {
        // Multi-touch is turned off and the canvas sorting order raised before the state check, so
        // they change even when an open already in progress makes this call return early.
        Input.multiTouchEnabled = false;
        transform.GetComponentInParent<Canvas>().sortingOrder = 2;

        // Only a Closed window may start opening; any other state exits at once.
        if( m_windowState == ChatWindowState.Zooming
        ||  m_windowState == ChatWindowState.Opened
        ||  m_windowState == ChatWindowState.Opening
        ||  m_windowState == ChatWindowState.Closing )
        {
            yield break;
        }
        
        // A close less than a second earlier may still have its input re-enable pending; stopping
        // it keeps input locked for this new conversation.
        if (m_reEnableInputRoutine != null)
            StarGameManager.Instance.StopCoroutine(m_reEnableInputRoutine);
        StarGameManager.Instance.GetComponent<StarInputHandler>().DisableAll();
        m_windowState = ChatWindowState.Zooming;

        Transform canvasT = GameObject.Find("SceneHudCanvas").transform;
        Vector3 canvasLocalScale = canvasT.localScale;


        // phonecall window shouldn't wait for the camera to pan and zoom
        if( m_chatWindowStyle != ChatWindowStyle.PhoneCall )
        {
            // Except for phone calls, the camera zooms toward the zoom spot first, and the bubble
            // moves to screen space one second later.
            FocusOnText();

            //After we've zoomed the camera a bit, we want to move the gui from world space to screen space.
            //This gives a more resolution independent uniform text size

            yield return new WaitForSeconds(1f);
        }

        // Reparents into mainChat and fixes finalChatBoxOpenedWidth before any size tween reads
        // it.
        TransitionToScreenSpace(canvasLocalScale);

        //Display the chat window
        if (m_windowState == ChatWindowState.Opened)
        {
            // During the one-second wait another call may have changed the state; an already
            // opened window skips the animation and only finishes the open.
            OnOpenComplete(null);
            yield break;
        }

        if (m_windowState != ChatWindowState.Closed
        &&  m_windowState != ChatWindowState.Zooming )
        {
            yield break;
        }

        //No animation for the phone call start
        if( m_chatWindowStyle != ChatWindowStyle.PhoneCall )
        {
            // Only NormalLeft and QuestLeft get the left-hand open clip; every other non-phone
            // style plays the standard one.
            if (m_animator == null)
            {
                m_animator = GetComponent<Animator>();
            }

            if(m_chatWindowStyle == ChatWindowStyle.NormalLeft || m_chatWindowStyle == ChatWindowStyle.QuestLeft)
            {
                m_animator.Play("chat_open_left");
            }
            else
            {
                m_animator.Play("chat_open");
            }
        }

        m_windowState = ChatWindowState.Opening;

        // The parent needs a gtImage because the position tweens below target that component.
        if (transform.parent.GetComponent<gtImage>() == null)
            transform.parent.gameObject.AddComponent<gtImage>();

        // Grows to the opened width and a height estimated from the text; FadeIn runs when this
        // tween ends and continues the open chain.
        gtTweener.AddTween(this, openTweenTime, gtTweener.EProgressStyle.EaseOut)
                .TweenDimensions(new Vector2(finalChatBoxOpenedWidth, GetChatOpenedHeight()))
                .WithCallback(FadeIn);

        previousBoxY = transform.parent.GetComponent<RectTransform>().anchoredPosition.y;
        previousBoxX = transform.parent.GetComponent<RectTransform>().anchoredPosition.x;

        if( m_chatWindowStyle != ChatWindowStyle.PhoneCall )
        {
            // Normal styles rise by 30 and phone calls drop by 30, and every style shifts right by
            // half the opened width, presumably the offsets TweenYRect and TweenXRect are given.
            // The saved previousBoxX/Y let the close undo these moves.
            gtTweener.AddTween(transform.parent.GetComponent<gtImage>(), openTweenTime, gtTweener.EProgressStyle.EaseOut, true, true).TweenYRect(-30);
        }
            
        gtTweener.AddTween(transform.parent.GetComponent<gtImage>(), openTweenTime, gtTweener.EProgressStyle.EaseOut, true, true).TweenXRect(finalChatBoxOpenedWidth/2f);

        if(m_chatWindowStyle == ChatWindowStyle.PhoneCall)
        {
            gtTweener.AddTween(transform.parent.GetComponent<gtImage>(), openTweenTime, gtTweener.EProgressStyle.EaseOut, true, true).TweenYRect(30f);
        }
    }

    /// <summary>
    /// Public entry point for closing; it starts the chain that ends in OnCloseComplete.
    /// </summary>
    public void CloseHelper()
    {
        Close();
    }

    void Close()
    {
        // A Closed window just repeats the close completion, an Opened one starts hiding its
        // options, and in every other state the call does nothing.
        if(m_windowState == ChatWindowState.Closed)
        {
            OnCloseComplete(null);

            return;
        }
        else if(m_windowState == ChatWindowState.Opened)
        {
            HideOptions();
        }
    }

    void Close(gtEvent e)
    {
        // Last step of closing: shrinks the bubble to its closed size and tweens the parent back
        // to its saved position, finishing in OnCloseComplete.
        m_windowState = ChatWindowState.Closing;

        if (transform.parent.GetComponent<gtImage>() == null)
            transform.parent.gameObject.AddComponent<gtImage>();

        //tween chatbox width
        gtTweener.AddTween(this, openTweenTime, gtTweener.EProgressStyle.EaseIn)
                .TweenDimensions(new Vector2(chatBoxClosedWidth, chatBoxClosedHeight))
                .WithCallback(OnCloseComplete);
                
        gtTweener.AddTween(transform.parent.GetComponent<gtImage>(), openTweenTime, gtTweener.EProgressStyle.EaseIn, true, true).TweenXRect(previousBoxX);

        gtTweener.AddTween(transform.parent.GetComponent<gtImage>(), openTweenTime, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(previousBoxY);
    }

    void FadeIn(gtEvent e)
    {
        // tween ends up holding the last fade that was added, and only that one gets the
        // ShowOptions callback; as all fades share one duration, the options follow the whole
        // fade.
        gtTweenObject tween = null;

        if (topBar != null)
            tween = gtTweener.AddTween(topBar, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(1.0f);

        if (nextPage != null)
            tween = gtTweener.AddTween(nextPage, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(1.0f);
        
        if (mainChatContent != null)
            tween = gtTweener.AddTween(mainChatContent, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(1.0f);

        if (speakerName != null)
            tween = gtTweener.AddTween(speakerName, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(1.0f);

        // Fan elements fade in only when SetFansAmount gave a visible amount; an empty text means
        // no fans are shown for this speaker.
        if (fansAmount != null && fansAmount.text.text != string.Empty)
        {
            if (fansIcon != null)
                tween = gtTweener.AddTween(fansIcon, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(1.0f);

            if (fansText != null)
                tween = gtTweener.AddTween(fansText, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(1.0f);

            if (fansAmount != null)
                tween = gtTweener.AddTween(fansAmount, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(1.0f);
        }

        if (tween != null)
            tween.WithCallback(ShowOptions);
        else
            ShowOptions(null);
    }

    /// <summary>
    /// Mirror of FadeIn: marks Closing, fades each element to zero, and hands off to Close(gtEvent)
    /// from the last fade added.
    /// </summary>
    void FadeOut(gtEvent e)
    {
        m_windowState = ChatWindowState.Closing;

        LoseFocusOnText();

        gtTweenObject tween = null;

        if (topBar != null)
            tween = gtTweener.AddTween(topBar, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(0.0f);

        if (nextPage != null)
            tween = gtTweener.AddTween(nextPage, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(0);
        
        if (mainChatContent != null)
            tween = gtTweener.AddTween(mainChatContent, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(0.0f);

        if (speakerName != null)
            tween = gtTweener.AddTween(speakerName, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(0.0f);

        if (fansAmount != null && fansAmount.text.text != string.Empty)
        {
            if (fansIcon != null)
                tween = gtTweener.AddTween(fansIcon, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(0.0f);

            if (fansText != null)
                tween = gtTweener.AddTween(fansText, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(0.0f);

            if (fansAmount != null)
                tween = gtTweener.AddTween(fansAmount, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear).TweenAlpha(0.0f);
        }

        if (tween != null)
            tween.WithCallback(Close);
        else
            Close(null);
    }


    /// <summary>
    /// With no options the open finishes at once; otherwise it finishes when the buttons have slid
    /// out.
    /// </summary>
    void ShowOptions(gtEvent e)
    {
        if (m_chatOptionObjects.Count == 0) //No options
        {
            OnOpenComplete(null);
        }
        else
        {
            TweenOptionButtons(false, OnOpenComplete);
        }
    }

    /// <summary>
    /// Buttons slide back in and are deactivated before the texts fade; without buttons the fade
    /// starts at once.
    /// </summary>
    void HideOptions()
    {
        if(m_chatOptionObjects.Count == 0)
        {
            FadeOut(null);
        }
        else
        {
            TweenOptionButtons(true, OptionButtonsHidden);
        }
    }

    /// <summary>
    /// Slides each shown button to its stacked spot or back to zero. With buttons 60 units tall,
    /// showing sends them to -60, -120 and -180, and hiding returns all to 0. The callback is
    /// attached only to the first button's tween, and all buttons share one duration.
    /// </summary>
    public void TweenOptionButtons(bool hide, gtTweenObject.TweenCallbackFunction callback)
	{
        // Don't do any tweening if there no option buttons to tween on
        if (m_chatOptionObjects.Count == 0)
        {
            // With no buttons, the callback is never called, so chains that rely on it must check
            // the count first, as ShowOptions and HideOptions do.
            return;
        }

        blockChatInput = true;

		for (int i = 0; i < m_chatOptionObjects.Count; i++)
		{
            // Buttons are activated even when they are being hidden, so the slide is visible;
            // OptionButtonsHidden turns them off afterwards.
            m_chatOptionObjects[i].gameObject.SetActive(true);
			gtTweenObject tweenO = gtTweener.AddTween(m_chatOptionObjects[i], OptionBtnTweenTime, gtTweener.EProgressStyle.Linear);
			if(!hide)
			{
				tweenO.TweenYRect(-m_chatOptionObjects[i].GetComponent<RectTransform>().sizeDelta.y * (i + 1));
			}
			else
			{
				tweenO.TweenYRect(0);
			}
			// Depth is reset to zero so the buttons stay flat on the canvas.
			m_chatOptionObjects[i].transform.localPosition = new Vector3(m_chatOptionObjects[i].transform.localPosition.x, m_chatOptionObjects[i].transform.localPosition.y, 0);
			
			if(i == 0)
                tweenO.WithCallback(callback);
		}
	}
    
    /// <summary>
    /// Callback for the swap done by SwitchOptionButtons; it only lets option clicks through again.
    /// </summary>
    public void OptionButtonsTweenFinish(gtEvent e)
    {
        //Allows clicking on the chat options
        blockChatInput = false;
    }
	
	/// <summary>
	/// Reached after the hide slide during a close: deactivates the shown buttons and continues the
	/// close with FadeOut.
	/// </summary>
	void OptionButtonsHidden(gtEvent e)
	{
		for (int i = 0; i < m_chatOptionObjects.Count; i++)
		{
            m_chatOptionObjects[i].gameObject.SetActive(false);
		}
        FadeOut(null);
        blockChatInput = false;
	}

    /// <summary>
    /// End of the open chain: marks Opened, plays the open sound if one was given, and raises the
    /// Opened chat event for listeners.
    /// </summary>
    void OnOpenComplete(gtEvent e)
    {
        m_windowState = ChatWindowState.Opened;

        if (chatOpenSFXkey != 0)
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnConvoOpen, chatOpenSFXkey); 
        }

        stChatEvent evt = new stChatEvent(stChatEventType.Opened, this);
        Raise(evt);

        blockChatInput = false;
    }

    /// <summary>
    /// End of the close chain. Game input comes back one second later through a coroutine run on
    /// StarGameManager, and Open stops it if the window reopens before then.
    /// </summary>
    void OnCloseComplete(gtEvent e)
    {
        m_windowState = ChatWindowState.Closed;

        stChatEvent evt = new stChatEvent(stChatEventType.Closed, this);
        Raise(evt);
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnConvoClose, (string)null);

        // Returns the bubble to its old parent and pans the camera back, then restores
        // multi-touch, the sorting order and the resting animation clip.
        TransitionFromScreenSpace();
        Input.multiTouchEnabled = true;
        transform.GetComponentInParent<Canvas>().sortingOrder = 1;
        SetStartingLook();

        m_reEnableInputRoutine = StarGameManager.Instance.StartCoroutine(ReEnableInput());
    }

    IEnumerator ReEnableInput()
    {
        yield return new WaitForSeconds(1f);

        StarGameManager.Instance.GetComponent<StarInputHandler>().EnableAll();
    }

    /// <summary>
    /// Mirrors the zoom spot's x whenever the requested side differs from the side the current
    /// style points to. For example, a NormalLeft window asked for isRight true gives true !=
    /// true... no: (isRight == false) is false, PointsLeft is true, so they differ and x is
    /// negated. Combinations with more than one of quest, romance and social set match no branch
    /// and keep the old style.
    /// </summary>
    public void SetStyle( bool isRight, bool isQuest,  bool isRomance, bool isSocial )
    {
        if((isRight == false) != PointsLeft())
        {
            zoomSpot.GetComponent<RectTransform>().anchoredPosition = new Vector2(  -zoomSpot.GetComponent<RectTransform>().anchoredPosition.x, 
                                                                                    zoomSpot.GetComponent<RectTransform>().anchoredPosition.y);
        }

        // normal left
        if ( isRight == false && isQuest == false && isRomance == false && isSocial == false )
        {
            SetStyle( ChatWindowStyle.NormalLeft );
        }
        
        // quest left
        if( isRight == false && isQuest == true && isRomance == false && isSocial == false )
        {
            SetStyle( ChatWindowStyle.QuestLeft );
        }
        
        // normal right
        if( isRight == true && isQuest == false && isRomance == false && isSocial == false )
        {
            SetStyle( ChatWindowStyle.Normal );
        }
        
        // quest right
        if( isRight == true && isQuest == true && isRomance == false && isSocial == false )
        {
            SetStyle( ChatWindowStyle.QuestStyle );
        }
        
        // romance right
        if( isRight == true && isQuest == false && isRomance == true && isSocial == false )
        {
            SetStyle( ChatWindowStyle.RomanceStyle );
        }
        
        // social right
        if( isRight == true && isQuest == false && isRomance == false && isSocial == true )
        {
            SetStyle( ChatWindowStyle.SocialStyle );
        }
        
        // romance left
        if( isRight == false && isQuest == false && isRomance == true && isSocial == false )
        {
            SetStyle( ChatWindowStyle.RomanceLeft );
        }
        
        // social left
        if( isRight == false && isQuest == false && isRomance == false && isSocial == true )
        {
            SetStyle( ChatWindowStyle.SocialLeft );
        }
    }

    /// <summary>
    /// Storing the style also plays its resting clip right away, if the animator is already cached.
    /// </summary>
    public void SetStyle(ChatWindowStyle style)
    {
        m_chatWindowStyle = style;
        SetStartingLook();
    }

    /// <summary>
    /// Each style maps to its resting clip; no clip is played before Init has cached the animator.
    /// </summary>
    void SetStartingLook()
    {
        if(m_animator == null)
        {
            return;
        }

        switch(m_chatWindowStyle)
        {
            case ChatWindowStyle.NormalLeft:
                m_animator.Play("chat_normal_left");
                break;
            case ChatWindowStyle.QuestLeft:
                m_animator.Play("quest_chat_left");
                break;
            case ChatWindowStyle.Normal:
                m_animator.Play("chat_normal");
                break;
            case ChatWindowStyle.QuestStyle:
                m_animator.Play("quest_chat");
                break;
            case ChatWindowStyle.RomanceStyle:
                m_animator.Play("romance_chat");
                break;
            case ChatWindowStyle.SocialStyle:
                m_animator.Play("social_chat");
                break;
            case ChatWindowStyle.RomanceLeft:
                m_animator.Play("romance_chat_left");
                break;
            case ChatWindowStyle.SocialLeft:
                m_animator.Play("social_chat_left");
                break;
            case ChatWindowStyle.PhoneCall:
                m_animator.Play("phone_call");
                break;
        }
    }

    /// <summary>
    /// True for each Left style; Normal, the right-pointing styles and PhoneCall count as not
    /// pointing left.
    /// </summary>
    bool PointsLeft()
    {
        if(m_chatWindowStyle == ChatWindowStyle.NormalLeft || m_chatWindowStyle == ChatWindowStyle.QuestLeft || m_chatWindowStyle == ChatWindowStyle.RomanceLeft ||m_chatWindowStyle == ChatWindowStyle.SocialLeft)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the clip the animator should be showing: phone_call for phone calls, the open clip
    /// once the window is Opening, Opened or Closing, and the resting clip while Closed or Zooming.
    /// </summary>
    string GetStyleAnimation()
    {
        if(m_chatWindowStyle == ChatWindowStyle.PhoneCall)
        {
            return "phone_call";
        }
        else if(m_windowState != ChatWindowState.Closed && m_windowState != ChatWindowState.Zooming)
        {
            if(m_chatWindowStyle == ChatWindowStyle.NormalLeft || m_chatWindowStyle == ChatWindowStyle.QuestLeft)
            {
                return "chat_open_left";
            }
            else
            {
                return "chat_open";
            }
        }

        switch(m_chatWindowStyle)
        {
            case ChatWindowStyle.NormalLeft:
                return "chat_normal_left";
            case ChatWindowStyle.QuestLeft:
                return "quest_chat_left";
            case ChatWindowStyle.Normal:
                return "chat_normal";
            case ChatWindowStyle.QuestStyle:
                return "quest_chat";
            case ChatWindowStyle.SocialStyle:
                return "social_chat";
            case ChatWindowStyle.SocialLeft:
                return "social_chat_left";
            case ChatWindowStyle.RomanceStyle:
                return "romance_chat";
            case ChatWindowStyle.RomanceLeft:
                return "romance_chat_left";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Each frame, compares the clips on animator layer 0 with the expected one and replays it if
    /// it is not among them, so the animator stays on the clip that matches the current style and
    /// state.
    /// </summary>
    public void Update()
    {
        AnimatorClipInfo[] clipInfo = m_animator.GetCurrentAnimatorClipInfo(0);
        string styleAnim = GetStyleAnimation();

        bool isPlaying = false;

        for(int i = 0; i < clipInfo.Length; i++)
        {
            if(styleAnim == clipInfo[i].clip.name)
            {
                isPlaying = true;
                break;
            }
        }

        if(!isPlaying && m_animator != null)
        {
            m_animator.Play(styleAnim);
        }
    }

    /// <summary>
    /// Text goes through gtVariableTable.FillInString before it is shown; an already opened bubble
    /// then re-tweens its height to fit the new text.
    /// </summary>
    public void SetMainChatContent(string text)
    {
        if(mainChatContent == null)
        {
            return;
        }

        mainChatContent.text.text = gtVariableTable.FillInString(text);

        if (m_windowState == ChatWindowState.Opened) 
        {
            gtTweener.AddTween(this, openTweenTime, gtTweener.EProgressStyle.EaseIn)
                .TweenDimensions(new Vector2(finalChatBoxOpenedWidth, GetChatOpenedHeight()));                
        }
    }

    /// <summary>
    /// Copies the speaker's name and fan amount onto the bubble.
    /// </summary>
    public void StyleForNPC(StarNPCComponent npc)
    {
        SetSpeakerName(npc.NPC_Name);
        SetFansAmount(npc.NPC_FameAmount);
    }

    public void SetSpeakerName(string name)
    {
        if(speakerName == null)
        {
            return;
        }

        speakerName.text.text = name;
    }

    /// <summary>
    /// The display shows the count from StarUtilities.GetNumFans, formatted by
    /// StarUtilities.FormatNumber, not the raw amount.
    /// </summary>
    public void SetFansAmount(float amount)
    {
        if (fansAmount == null)
            return;

        // If the amount is 0, it means this text bubble is being spoken by some
        // invisible actor, don't show the fans
        if (amount == 0)
            fansAmount.text.text = string.Empty;
        else
            fansAmount.text.text = StarUtilities.FormatNumber(StarUtilities.GetNumFans(amount), false);       
    }

    public void SetSpeakerIcon ( int selection )
    {
        if(selection < 0)
        {
            return;
        }
    }

    public void SetTopBarColor( int selection )
    {
    }

    public void HideNextPageButton()
    {
        if(nextPage == null)
        {
            return;
        }

        nextPage.gameObject.SetActive(false);
    }

    public void ShowNextPageButton()
    {
        if (nextPage == null)
        {
            return;
        }
        
        nextPage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Builds an inactive button into the waiting list; it stays hidden until a swap moves it into
    /// the shown list. data must be a ChatOptionData or null, since it is cast directly to that
    /// type for styling.
    /// </summary>
    public StarChatOptionUIObject AddOptionButton(string text, gtEventHandler.CallbackFunction callback, object data = null)
    {
        if(chatOptionBtnPrefab == null)
        {
            throw new gtException("You are trying to add option buttons and no chatOptionBtnPrefab is specified for the window.");
        }

        StarChatOptionUIObject newObj = Instantiate(chatOptionBtnPrefab);
        newObj.Start();
        newObj.AddCallback(ETouchEvent_Type.Click, callback, data);
        newObj.gameObject.SetActive(false);

        newObj.SetOptionText(text);

        // style the button based on its color variable
        pellaNo.Manager.ChatOptionData optionData = (pellaNo.Manager.ChatOptionData)data;
        newObj.StyleOption(optionData);

        //If we have a parent, parent it to that.
        if (optionsButtonContainer != null)
        {
            newObj.transform.SetParent(optionsButtonContainer.transform);
        }
        else
        {
            newObj.transform.parent = transform;
        }

        // Anchored position and scale are reset after parenting, so every button starts at the
        // container origin and TweenOptionButtons measures its slide from there.
        newObj.rectTransform.anchoredPosition = Vector2.zero;
        newObj.transform.localScale = Vector3.one;

        m_waitingChatOptionObjects.Add(newObj);
        return newObj;
    }

    //Set the new button options active with an anim if chat is open already - Called at the start of user input choices
    //The optionsButtonContainer GameObject has a Layout Element and handles horizontal placement of the buttons
    public void  SetNewOptionButtonsActive()
    {
        if(m_windowState == ChatWindowState.Closed)
        {
            DeleteAllOptionButtons();
            m_chatOptionObjects.AddRange(m_waitingChatOptionObjects);

            m_waitingChatOptionObjects.Clear();
        }
        else if(m_chatOptionObjects.Count > 0)
        {
            TweenOptionButtons(true, SwitchOptionButtons);
        }
        else
        {
            SwitchOptionButtons(null);
        }
    }

	/// <summary>
	/// Used to pick the first choice automatically. The first waiting button's click runs before
	/// the lists are merged, then both old and new buttons are destroyed.
	/// </summary>
	public void ClickFirstOption()
	{
        if(m_windowState == ChatWindowState.Closed)
        {
            DeleteAllOptionButtons();
            m_chatOptionObjects.AddRange(m_waitingChatOptionObjects);

            m_waitingChatOptionObjects.Clear();
        }
        else if (m_waitingChatOptionObjects.Count > 0)
        {
            m_waitingChatOptionObjects[0].OnClick(null);

            m_chatOptionObjects.AddRange(m_waitingChatOptionObjects);

            m_waitingChatOptionObjects.Clear();
            DeleteAllOptionButtons();
        }
        else
        {
            SwitchOptionButtons(null);
        }
	}
	
	/// <summary>
	/// An opened window slides the buttons in before destroying them; in any other state they are
	/// destroyed at once.
	/// </summary>
	public void RemoveAllOptionButtons()
	{
        if (m_windowState == ChatWindowState.Opened)
        {
            TweenOptionButtons(true, DeleteAllOptionButtons);
        }
        else
        {
            DeleteAllOptionButtons(null);
        }
	}

    /// <summary>
    /// Destroys only the shown buttons and leaves the waiting list untouched; the optional gtEvent
    /// lets this serve as a tween callback.
    /// </summary>
    public void DeleteAllOptionButtons(gtEvent e = null)
    {
        for (int i = 0; i < m_chatOptionObjects.Count; i++)
        {
            GameObject.Destroy(m_chatOptionObjects[i].gameObject);
        }

        m_chatOptionObjects.Clear();
        blockChatInput = false;
    }

    public void DeleteAllWaitingOptionButtons(gtEvent e = null)
    {
        for (int i = 0; i < m_waitingChatOptionObjects.Count; i++)
        {
            GameObject.Destroy(m_waitingChatOptionObjects[i].gameObject);
        }

        m_waitingChatOptionObjects.Clear();
    }

    /// <summary>
    /// Replaces the shown buttons with the waiting ones and slides the new set out, clearing
    /// blockChatInput when done.
    /// </summary>
    void SwitchOptionButtons(gtEvent e)
    {
        DeleteAllOptionButtons();
        m_chatOptionObjects.AddRange(m_waitingChatOptionObjects);

        m_waitingChatOptionObjects.Clear();
        TweenOptionButtons(false, OptionButtonsTweenFinish);
    }

    #endregion

    #region Private functions

    /// <summary>
    /// Estimates height from line count: preferred width of the text on one line, divided by the
    /// opened width less 70, times 36 per line, plus both margins. With a margin of 120, width 900
    /// and text 1660 wide, 1660 / 830 = 2 lines gives 240 + 72 = 312.
    /// </summary>
    public float GetChatOpenedHeight()
    {
        float height = (textTopBottomMargin * 2f);

        if (mainChatContent != null)
            height += ((mainChatContent.text.preferredWidth / (chatBoxOpenedWidth - 70f)) * 36);

        return height;
    }

    /// <summary>
    /// Pans the chat camera to the zoom spot and zooms by 90 times the canvas scale, so a canvas
    /// scale of 0.5 gives a zoom of 45. Phone calls return before any camera change.
    /// </summary>
    void FocusOnText()
    {
        GameObject manager = GameObject.Find("SceneHudCanvas");
        StarChatCamera chatCamera = manager.GetComponent<StarChatCamera>();

        if(m_chatWindowStyle == ChatWindowStyle.PhoneCall)
        {
            return;
        }

        float moveAmount = 90;
        float panAmount = 0;
        float zoomAmount = 0;

        zoomAmount = moveAmount * defaultLocalScale;

        if(m_chatWindowStyle != ChatWindowStyle.NormalLeft && m_chatWindowStyle != ChatWindowStyle.QuestLeft)
        {
            panAmount = -panAmount;
        }

        chatCamera.PanCameraToParallaxObj(zoomSpot, 1, panAmount, zoomSpot.transform.position.y, false);
        chatCamera.SetZoom(zoomAmount, 3);
    }

    /// <summary>
    /// Zooms the chat camera back to 0 and pans to the scene camera's x at the height of the
    /// background camera bounds; phone calls leave the camera alone.
    /// </summary>
    void UnfocusOnText()
    {
        GameObject manager = GameObject.Find("SceneHudCanvas");
        StarChatCamera chatCamera = manager.GetComponent<StarChatCamera>();
        SceneCamera sceneCamera = SceneCamera.Instance;

        // there shouldn't be any focus on the text
        if (m_chatWindowStyle == ChatWindowStyle.PhoneCall)
            return;

        chatCamera.SetZoom(0, 5);

        Vector3 cameraCenter = sceneCamera.transform.position;
        cameraCenter.y = sceneCamera.UnitySceneBackground.m_CameraBounds.transform.position.y;
        chatCamera.PanCameraTo(cameraCenter, 1, true);
    }

    void LoseFocusOnText()
    {
    }

    #endregion
}
