using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

//This class handles the logic to pay RC to skip the timer of a current quest and force it to show up
public class StarTimeSkip : MonoBehaviour 
{
	protected static StarTimeSkip s_TSInstance = null;
	public static StarTimeSkip Instance 
	{
		get
		{
			if (s_TSInstance == null) 
			{
				gtLogger.LogWarning("objects", "Singleton never created: " );
			}
			return s_TSInstance;
		}
	}	
	
	public void Awake()
	{
		//if not unique instance.  must delete self.
		if (s_TSInstance != null) 
		{
			if (s_TSInstance.gameObject != this.gameObject) 
			{
				DestroyImmediate(this.gameObject);
			}
			
			return;
		}
		
		s_TSInstance = this;		
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	int m_QuestID;
	float cost =  0;
	public void SetupDialog(int QuestID, int secondsRemaining)
	{
		cost = 0;
		m_QuestID = QuestID;
		pellaNo.Manager.SList time_list = gtVariableTable.ListManager.GetList (gtHelpers.Hash ("rush_costs:times"));
		pellaNo.Manager.SList cost_list = gtVariableTable.ListManager.GetList (gtHelpers.Hash ("rush_costs:costs"));
		for (int i = 0; i < (int)time_list.numItems; i++) 
		{
			//for each range, calculate the fraction of time within that time range, and then divide it by that weight to find the cost for that range
			//this works because costs are linear over each time range, so we can interpolate
			if (secondsRemaining >= int.Parse(time_list[i]))
			{
				cost += float.Parse(cost_list[i], System.Globalization.CultureInfo.InvariantCulture);
				secondsRemaining -= int.Parse(time_list[i]);
			}
			else
			{
				cost += ((float)secondsRemaining/(float)(int.Parse(time_list[i]))) * (int.Parse(cost_list[i]));
				break;
			}
		}
		
		cost = Mathf.Floor(cost);
		bool found = false;
		for (var i = 0; i < gtSingleton<QuestUIManager>.Instance.m_goals.Count && !found; i++) 
		{
			//find quest goal that contains a time goal
			if (gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.idHash == m_QuestID)
			{
				for (var j = 0; j < gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals.Count && !found; j++) 
				{
					if (gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j].linkedGoal.goalTypeName.Equals("time"))
					{
						gtVariableTable.SetString("rush_title", gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.linkedQuest.localizedName);
						found = true;
					}
				}
			}
		}
		gtVariableTable.SetString("rush_cost", cost.ToString());
		string title = gtVariableTable.GetString("general_time_skip_title");
		string message = gtVariableTable.FillInString("%general_time_skip_body%");
		string confirmButtonText = gtVariableTable.GetString("general_okay");
		string cancelButtonText = gtVariableTable.GetString("general_cancel");
		gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(title, message, cancelButtonText, confirmButtonText, CloseDialog, AcceptDialog, secondsRemaining);
		gtStaticComponent<StarDialogManager>.Instance.Show();
	}
	
	public void AcceptDialog(object data)
	{
		if (StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("prem"), (int)cost, true))
		{
			StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("prem"), (int)cost, onPurchaseCallback, "prem" + cost.ToString(), null, false);
		}
		else
		{
			gtStaticComponent<StarDialogManager>.Instance.Hide();
		}
	}

	void onPurchaseCallback(bool successful, object callbackData)
	{
		if (successful)
		{
			for (int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_goals.Count; i++) 
			{
				if (gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.idHash == m_QuestID)
				{
					for (int j = 0; j < gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals.Count; j++) 
					{
						if (gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j].linkedGoal.goalTypeName.Equals("time"))
						{
							uint oldStartTime;
							if(uint.TryParse(gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j].linkedGoal.goalHashValue1, out oldStartTime))
							{
								gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.startTime = (uint)(gtHelpers.GetCurrentTimeSeconds()-oldStartTime);
							}
							else
							{
								gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j].linkedGoal.goalHashValue1 = "0";
							}
							string phoneCallName = gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.linkedQuest.fileName + "_call";
							StarAnalyticsEvents.SinkEvent("prem", "rush_project", "rush_project", phoneCallName, (int) cost, "self");
							
							if(!phoneCallName.Contains("evergreen_social_")) //evergreen pings need to call a vo event themselves
							{
								gtVariableTable.SetValue(phoneCallName, 1);								
								bool conservedState = false;
								if (gtVariableTable.GetValue("is_outside") == 0) //scene state fix to avoid bugs
								{
									conservedState = true;
									gtVariableTable.SetValue("is_outside", 1);
								}
								
								StarPhoneChatWindow.Instance.SetupSpecificPhoneCall(phoneCallName);

								if (conservedState) //scene state fix to avoid bugs
								{
									gtVariableTable.SetValue("is_outside", 0);
								}
							}
							break;
						}
					}
	
					pellaNo.Manager.ActiveQuest activeQuest = gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData;
					StarGoalsHud.Instance.SaveRushedQuestSelection(activeQuest);
	
					//timefix special: re-timing evergreen quests so dating quests and evergreen pings are not in conflict
					if (activeQuest.linkedQuest.absoluteTime && activeQuest.evergreenQuest != null)
					{
						gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.linkedQuest.failTime = ((int)gtHelpers.GetCurrentTimeSeconds() + 3600);
					}
				}
			}

			gtStaticComponent<StarDialogManager>.Instance.Hide();
			gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
			StarGoalsHud.Instance.SetHighestPriorityQuest();
			cost = 0;
		}
		
	}
	
	public void CloseDialog(object data)
	{
		cost = 0;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
