/*
 * Drives first-time-user guidance on the scene HUD through a scrolling finger, an arrow pointer
 * and a stepwise HUD reveal, each found by path under /SceneHudCanvas and cached. After each scene
 * change it reads a list of guide variable names and builds a list name from each variable's
 * counter and the scene. It then fires that list's entries as quest events, which reach the static
 * handlers at the end of the class. Point-to requests the arrow cannot take yet wait in a FIFO
 * queue, and Update and OnPointToComplete retry them from the head.
 */
using UnityEngine;
using System.Collections;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.Collections;
using System.Collections.Generic;

/// <summary>
/// One deferred point-to request, kept until PointTo succeeds for it.
/// </summary>
public class PendingPointTo
{
    public string     targetName;
    public string     direction;
    public bool       isBlocking;

    public PendingPointTo( string target_name, string dir, bool blocking )
    {
        targetName  = target_name;
        direction   = dir;
        isBlocking  = blocking;
    }
};
public class StarFTUEGuide : MonoBehaviour 
{
    private StarFTUEScrollHand scrollHand;
    private StarFTUEPointer    pointArrow;
    private StarFTUEHudToggle  hudToggle;
    /// <summary>
    /// Separator between an event name and its parameters in guide list entries.
    /// </summary>
    public static readonly char[] splitChar = {':'};
    private static readonly char[] point_target_splitchar = {'@'};

    private GameObject pendingScrollTarget = null;
    private Queue<PendingPointTo> pointToQueue = new Queue<PendingPointTo>();

    /// <summary>
    /// Quest-event entry point that drops every pending point-to request; the one already being
    /// shown is untouched.
    /// </summary>
    public static void clearPointToQueue( QuestEventData eventData)
    {
        StarFTUEGuide guide = StarGameManager.Instance.GetComponent<StarFTUEGuide>();
        if ( guide != null )
        {
            guide.pointToQueue.Clear();
        }
    }

    // Use this for initialization
    void Start () 
    {
    }
    
    // Update is called once per frame
    void Update () 
    {
        // Only the head is tried, and it is removed only on success, so a request whose target is
        // missing holds back later ones and is retried every frame.
        if ( ( pointArrow != null ) && ( !pointArrow.isPointing ) && ( pointToQueue.Count > 0 ) )
        {
            PendingPointTo pointTo = pointToQueue.Peek( );
            if ( PointTo( pointTo.targetName, pointTo.direction, pointTo.isBlocking ) )
            {
                pointToQueue.Dequeue( );
            }
        }
    }

    /// <summary>
    /// Once ftue3_done is 1, the guide hides its helpers and disables itself, which also stops
    /// Update. Otherwise it hooks scene changes so guides fire after each load.
    /// </summary>
    public void Init()
    {
        if ( gtVariableTable.GetValue( "ftue3_done" ) == 1 )
        {
            if ( scrollHand != null )
            {
                scrollHand.gameObject.SetActive( false );
            }
            if ( pointArrow != null )
            {
                pointArrow.gameObject.SetActive( false );
            }
            this.enabled = false;
        }
        else
        {
            StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PostSceneChange, OnPostSceneChange, null, true);
        }
    }

    /// <summary>
    /// Fills only controller fields that are still null, so references cached earlier are kept;
    /// each lookup uses an absolute hierarchy path.
    /// </summary>
    void AssignGuideControllers()
    {
        if ( scrollHand == null )
        {
            GameObject targetObj = GameObject.Find( "/SceneHudCanvas/FTUEFinger" );
            if( targetObj != null )
            {
                scrollHand = targetObj.GetComponent<StarFTUEScrollHand>();
            }
        }
        if ( pointArrow == null )
        {
            GameObject targetObj = GameObject.Find( "/SceneHudCanvas/FTUEPointer" );
            if( targetObj != null )
            {
                pointArrow = targetObj.GetComponent<StarFTUEPointer>();
            }
        }
        if ( hudToggle == null )
        {
            GameObject targetObj = GameObject.Find( "/SceneHudCanvas" );
            if( targetObj != null )
            {
                hudToggle = targetObj.GetComponent<StarFTUEHudToggle>();
            }
        }
    }

    public void OnPostSceneChange(gtEvent evt)
    {
        AssignGuideControllers();

        // Guide list names are keyed on this scene name.
        string sceneName = Application.loadedLevelName;
        // Each item in this list names a progress variable whose guides are checked for the new
        // scene.
        SList guideList = gtVariableTable.ListManager.GetList( gtHelpers.Hash("ftue_guides:guide_variables") );
        for( int i=0; i<guideList.numItems; ++i )
        {
            HandleSceneChangeGuides( guideList[i], sceneName );
        }
    }

    static void HandleSceneChangeGuides( string ftueVarName, string sceneName )
    {
        int variableCounter = gtVariableTable.GetValue( ftueVarName );
        // The guide list name joins the variable, its current counter and the scene. For example,
        // ftue1 at 2 in store gives "ftue1_guide:2store", or "ftue1_guide:2store_boy" for a boy
        // player.
        string guideRecord = ftueVarName + "_guide:" + variableCounter + sceneName;

        // The store scene has its own completion flag, and once that flag is 1 every store guide
        // is suppressed.
        if( sceneName == "store" )
        {
            if( gtVariableTable.GetValue( "store_guide_complete" ) == 1 )
            {
                return;
            }
            else if( StarPlayerInfo.Instance.m_isBoy )
            {
                guideRecord += "_boy";
            }
        }

        int guideRecordKey = gtHelpers.Hash( guideRecord );
        if( gtVariableTable.ListManager.ListExists( guideRecordKey ) )
        {
            SList events = gtVariableTable.ListManager.GetList( guideRecordKey );
            QuestEventData[] guideEvents = new QuestEventData[ events.numItems ];
            for( int i=0; i<events.numItems; ++i )
            {
                // Each entry reads as name:param:param with empty fields dropped, so
                // "pointTo:Btn::" yields a single parameter.
                string[] splitGuideEventData = events[i].Split(splitChar, System.StringSplitOptions.RemoveEmptyEntries);
                string eventName = splitGuideEventData[0];
                if(splitGuideEventData.Length > 1)//we have event parameters
                {
                    List<string> eventParams = new List<string>(splitGuideEventData.Length - 1);
                    for (int j = 1; j < splitGuideEventData.Length; j++)
                    {
                        eventParams.Add(splitGuideEventData[j]);
                    }
                    guideEvents[i] = new QuestEventData(eventName, eventParams);
                }
                else
                {
                    guideEvents[i] = new QuestEventData(eventName);
                }
            }

            // All events are built before any is fired, and they are then sent in list order.
            for( int i=0; i<guideEvents.Length; ++i ) 
            {
                StarQuestEventHandler.QuestEvent(guideEvents[i]);
            }
        }
    }

    /// <summary>
    /// Advances the queue at once instead of waiting for the next Update; a failed attempt leaves
    /// the head in place.
    /// </summary>
    public void OnPointToComplete()
    {
        if ( pointToQueue.Count == 0 )
        {
            return;
        }
        
        PendingPointTo pointTo = pointToQueue.Peek( );
        if ( PointTo( pointTo.targetName, pointTo.direction, pointTo.isBlocking ) )
        {
            pointToQueue.Dequeue( );
        }
    }

    public void HandlePointToEvt(string objName, string direction, string blocking)
    {
        if ( pointArrow == null )
        {
            GameObject targetObj = GameObject.Find( "/SceneHudCanvas/FTUEPointer" );
            if( targetObj != null )
            {
                pointArrow = targetObj.GetComponent<StarFTUEPointer>();
            }
            if ( pointArrow == null )
            {
                return;
            }
        }

        // Any non-empty third parameter counts as blocking, whatever its text.
        bool isBlocking = ( blocking != null && blocking.Length > 0 );
        // A new request goes behind existing ones while the arrow is busy or anything is queued,
        // so requests are shown in arrival order.
        if ( pointArrow.isPointing || pointToQueue.Count > 0 )
        {
            pointToQueue.Enqueue( new PendingPointTo( objName, direction, isBlocking ) );
        }
        else if ( !PointTo( objName, direction, isBlocking ) )
        {
            // The immediate attempt failed, so the request waits to be retried.
            pointToQueue.Enqueue( new PendingPointTo( objName, direction, isBlocking ) );
        }
    }

    /// <summary>
    /// Returns true only when the arrow was aimed. It returns false if the pointer is missing, is
    /// not ready, or a target is not found, leaving the caller to keep the request.
    /// </summary>
    public bool PointTo( string objName, string direction, bool blocking )
    {
        if ( pointArrow == null )
        {
            GameObject targetObj = GameObject.Find( "/SceneHudCanvas/FTUEPointer" );
            if( targetObj != null )
            {
                pointArrow = targetObj.GetComponent<StarFTUEPointer>();
            }
            if ( pointArrow == null )
            {
                return false;
            }
        }

        if ( !pointArrow.isReady )
        {
            return false;
        }

        // "A@B" names two objects, and both must exist for the two-target call; otherwise the
        // whole name is treated as one object path.
        string[] targetObjArray = objName.Split( point_target_splitchar, System.StringSplitOptions.RemoveEmptyEntries );
        if ( targetObjArray.Length > 1 )
        {
            GameObject targetObj1 = GameObject.Find( targetObjArray[0] );
            GameObject targetObj2 = GameObject.Find( targetObjArray[1] );
            if ( targetObj1 == null )
            {
                return false;
            }

            if ( targetObj2 == null )
            {
                return false;
            }
            
            pointArrow.PointAtObject( targetObj1, targetObj2, direction, blocking );
            return true;
        }
        else
        {
            GameObject targetObj = GameObject.Find( objName );
            if ( targetObj == null )
            {
                return false;
            }
            
            pointArrow.PointAtObject( targetObj, direction, blocking );
            return true;
        }
    }

    /// <summary>
    /// StopScrolling, ScrollTo and ShowNextHud each look up their controller lazily and do nothing
    /// when it is absent.
    /// </summary>
    public void StopScrolling()
    {
        if ( scrollHand == null )
        {
            GameObject targetObj = GameObject.Find( "/SceneHudCanvas/FTUEFinger" );
            if( targetObj != null )
            {
                scrollHand = targetObj.GetComponent<StarFTUEScrollHand>();
            }
            if ( scrollHand == null )
            {
                return;
            }
        }
        scrollHand.Deactivate();
    }

    public void ScrollTo(string objName)
    {
        if ( scrollHand == null )
        {
            GameObject targetObj = GameObject.Find( "/SceneHudCanvas/FTUEFinger" );
            if( targetObj != null )
            {
                scrollHand = targetObj.GetComponent<StarFTUEScrollHand>();
            }
            if ( scrollHand == null )
            {
                return;
            }
        }
        
        // The hand is enabled and activated before the target lookup, so it stays active even when
        // the target is absent and SetTarget is skipped.
        scrollHand.enabled = true;
        scrollHand.Activate( );

        GameObject targetObj1 = GameObject.Find( objName );
        if ( targetObj1 == null )
        {
            return;
        }

        scrollHand.SetTarget( targetObj1 );
    }

    public void ShowNextHud()
    {
        if ( hudToggle == null )
        {
            GameObject targetObj = GameObject.Find( "/SceneHudCanvas" );
            if( targetObj != null )
            {
                hudToggle = targetObj.GetComponent<StarFTUEHudToggle>();
            }
            if ( hudToggle == null )
            {
                return;
            }
        }
        
        // Each call reveals one more HUD group by raising the stored progress.
        hudToggle.EnableNextHudElement();
    }

    /// <summary>
    /// Static handlers called by quest events. Each looks up the guide on the game manager and
    /// reads its arguments from eventParams, where index 0 is required.
    /// </summary>
    public static void scrollTo( QuestEventData eventData)
    {
        StarFTUEGuide guide = StarGameManager.Instance.GetComponent<StarFTUEGuide>();
        guide.ScrollTo( eventData.eventParams[0] );
    }
    
    public static void stopScrolling( QuestEventData eventData)
    {
        StarFTUEGuide guide = StarGameManager.Instance.GetComponent<StarFTUEGuide>();
        guide.StopScrolling();
    }
    
    public static void pointTo( QuestEventData eventData)
    {
        StarFTUEGuide guide = StarGameManager.Instance.GetComponent<StarFTUEGuide>();
        // Direction and blocking are optional; a missing blocking argument becomes an empty
        // string, which means non-blocking.
        guide.HandlePointToEvt(eventData.eventParams[0],  eventData.eventParams.Count > 1 ? eventData.eventParams[1] : string.Empty,  eventData.eventParams.Count > 2 ? eventData.eventParams[2] : string.Empty);
    }
    
    public static void enableNextHud( QuestEventData eventData)
    {
        StarFTUEGuide guide = StarGameManager.Instance.GetComponent<StarFTUEGuide>();
        guide.ShowNextHud();
    }
}
