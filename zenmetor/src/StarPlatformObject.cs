/*
 * In Awake, decides whether this object stays active by matching its PlatformTypes list against
 * the active project's platform and the project state variables. If no entry keeps the object, it
 * is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

public class StarPlatformObject : MonoBehaviour
{
	[SerializeField]
	public bool onlyDuringWorking = false;
	[SerializeField]
	public List<string> PlatformTypes = new List<string>();
	[SerializeField]
	public bool disableOnLowEnd = false;
	
	// Use this for initialization
	void Awake()
	{
		string projectName = string.Empty;
		if( ( gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0 ) )
		{
			projectName = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.projectDef.platform;
		}
		
		for (int i = 0; i < PlatformTypes.Count; ++i)
		{
			// An entry "none" also matches when there is no project and no debug project, or when
			// a project exists at stage 2.
			bool isActivePlatform = PlatformTypes[i] == projectName;
			bool activeAndPlatformIsNone = PlatformTypes[i] == "none" && pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("has_project")) == 0 && pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("debug_has_project")) == 0;
			bool activeAndPlatformIsNoneNotInWork = PlatformTypes[i] == "none" && pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("has_project")) == 1 && gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.stage == 2;
			
			if ( isActivePlatform || activeAndPlatformIsNone || activeAndPlatformIsNoneNotInWork )
			{
				// With onlyDuringWorking set, a match keeps the object only if a project exists at
				// stage 3; otherwise the loop goes on to the next entry.
				if ( onlyDuringWorking )
				{
					if ( ( pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0 ) && ( gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.stage == 3 ) )
					{
						return;
					}
				}
				else
				{
					return;
				}
			}
		}
		// An empty PlatformTypes list also reaches this line, so such an object is always
		// disabled.
		gameObject.SetActive( false );
	}
}
