/*
 * A marker component, also run in the editor, that keeps the inherited markerName in step with the
 * GameObject's name. It swaps the type-specific component when the marker type changes. It also
 * reads animation settings from the animations list, chosen by the active project's platform and
 * the child spine's characterType. UpdateMarker expects m_MarkerType to already hold the new type
 * while the old type is passed in. The three getters scan the list in order, take the first match,
 * and fall back to an empty string or false.
 */
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.GameSystems;

[ExecuteInEditMode]
public class StarMarker : pellaNo.Objects.Marker
{
    /// <summary>
    /// Holds one label per EMarkerType value, six each, in the same order as the enum.
    /// </summary>
    public string[] m_MarkerTypeList = new string[]{
        "Empty",
        "Chat",
        "Navigation",
        "Task",
        "Decoration",
        "Car",
    };
	[SerializeField]
    public EMarkerType m_MarkerType;
    [System.Serializable]
    public struct MarkerAnimation
    {
        public string platform;
        public string animationName;
        public string projectCompleteAnimationName;
        public bool faceLeft;
        public string prefabName;
    }
    public List<MarkerAnimation> animations = new List<MarkerAnimation>();

    /// <summary>
    /// Both hashes stay -1 until Start fills them.
    /// </summary>
    int hashName = -1;
    int hashMarkerName = -1;
    void Start(){
        hashName = gtHelpers.Hash(gameObject.name);
        hashMarkerName = gtHelpers.Hash(markerName);
    }

    void Update(){
        // Because of ExecuteInEditMode this also runs in the editor, so renaming the object there
        // copies the new name into markerName on the next frame.
        hashName = gtHelpers.Hash(gameObject.name);
        if (hashName != hashMarkerName) {
            markerName = gameObject.name;
            hashMarkerName = gtHelpers.Hash(markerName);
        }
    }

    public enum EMarkerType {
        MTBlank,
        MTChat,
        MTNav,
        MTTask,
        MTDecoration,
        MTCar,
    }

    /// <summary>
    /// Removal runs before addition, so switching between MTDecoration and MTCar, which both use
    /// StarDecoration, destroys the old one before adding the new one and leaves a single
    /// component.
    /// </summary>
    public void UpdateMarker(EMarkerType p_OldMarker)
    {
        RemoveOldMarker(p_OldMarker);
        AddNewMaker();
    }

    void RemoveOldMarker(EMarkerType p_OldMarker)
    {
        // MTBlank has no case, so switching from or to it removes or adds nothing.
        switch (p_OldMarker)
        {
            case EMarkerType.MTChat:
                DestroyImmediate(GetComponent<StarChatWindow>());
                break;
            case EMarkerType.MTNav:
                DestroyImmediate(GetComponent<StarNavBtnOptions>());
                DestroyImmediate(GetComponent<NavigationButton>());
                break;
            case EMarkerType.MTTask:
                DestroyImmediate(GetComponent<StarTaskObject>());
                break;
            case EMarkerType.MTDecoration:
                StarDecoration comp1 = GetComponent<StarDecoration>();
                if(comp1 != null)
                {
                   DestroyImmediate(GetComponent<StarDecoration>());
                }
                break;
            case EMarkerType.MTCar:
                StarDecoration comp2 = GetComponent<StarDecoration>();
                if(comp2 != null)
                {
                   DestroyImmediate(GetComponent<StarDecoration>());
                }
                break;
        }
    }

    void AddNewMaker()
    {
        switch (m_MarkerType)
        {
            case EMarkerType.MTChat:
                gameObject.AddComponent<StarChatWindow>();
                break;
            case EMarkerType.MTNav:
                gameObject.AddComponent<StarNavBtnOptions>();
                break;
            case EMarkerType.MTTask:
                gameObject.AddComponent<StarTaskObject>();
                break;
            case EMarkerType.MTDecoration:
                gameObject.AddComponent<StarDecoration>();
                break;
            case EMarkerType.MTCar:
                gameObject.AddComponent<StarDecoration>();
                break;
        }
    }
	
	public string GetMarkerAnimation()
	{
		string platform;
        // With no active project the platform becomes "none", so only entries whose platform is
        // "none" or "all" can match.
        if (ProjectManager.Instance.CurrActiveProject == null)
        {
			platform = "none";
        }
		else	{
			platform = ProjectManager.Instance.CurrActiveProject.projectDef.platform;
		}
        StarSpineComponent Spine = GetComponentInChildren<StarSpineComponent>();
         // With no StarSpineComponent on this object or its children, the method returns empty
         // before scanning the list.
         if (Spine == null)
         {
             return string.Empty;
         }
		string prefabName = Spine.characterType;

        //遍历直到匹配字段，并返回匹配的动画名称。
        foreach(MarkerAnimation animation in animations)
        {
			// 平台类型匹配，或者动画设置为“all”
			if(animation.platform == platform ||
			  animation.platform == "all"){
				// 角色是否匹配，或者为空
			    if (animation.prefabName == prefabName ||
			    	animation.prefabName == "all" ||
                    animation.prefabName == string.Empty ||
			        animation.prefabName == null)
			    {
			    	// Example: with entries {all, "hero"} then {all, ""} and characterType "cat",
			    	// the first entry is skipped and the second's animationName is returned.
			    	return animation.animationName;
				}
            }
        }
		return string.Empty; 
	}
	
	/// <summary>
	/// Uses the same matching as GetMarkerAnimation, except that a null prefabName does not count
	/// as a wildcard here.
	/// </summary>
	public string GetMarkerProjectCompleteAnimation()
	{
		string platform;
        if (ProjectManager.Instance.CurrActiveProject == null)
        {
            platform = "none";
        }
        else
        {
			platform = ProjectManager.Instance.CurrActiveProject.projectDef.platform;
		}
        StarSpineComponent Spine = GetComponentInChildren<StarSpineComponent>();
        if (Spine == null)
        {
            return string.Empty;
        }
        string prefabName = Spine.characterType;

        //遍历直到匹配字段，并返回匹配的动画名称。
        foreach(MarkerAnimation animation in animations)
        {
			// 平台类型匹配，或者动画设置为“all”
			if(animation.platform == platform ||
			  animation.platform == "all"){
				// 角色是否匹配，或者为空
			    if (animation.prefabName == prefabName ||
			    	animation.prefabName == "all" ||
                    animation.prefabName == string.Empty)
			    {
			    	return animation.projectCompleteAnimationName;
				}
            }
        }
		return string.Empty; 
	}
	
	/// <summary>
	/// Ignores prefabName and needs no spine, so the first entry whose platform matches or is "all"
	/// decides the result, even if that entry is meant for a different character.
	/// </summary>
	public bool GetMarkerFaceLeft()
	{
		string platform;
        if (ProjectManager.Instance.CurrActiveProject == null)
        {
            platform = "none";
        }
        else
        {
			platform = ProjectManager.Instance.CurrActiveProject.projectDef.platform;
		}
		
        foreach(MarkerAnimation animation in animations)
        {
			if(animation.platform == platform ||
			  animation.platform == "all"){
				return animation.faceLeft;
            }
        }
		// Returns false when no entry matches, including when the list is empty.
		return false; 
	}
}
