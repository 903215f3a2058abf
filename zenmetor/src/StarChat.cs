/*
 * A singleton ties chat data to the rest of the game through callbacks. Cost checks and spending
 * go to the player info, rewards spawn through the reward manager, and quest events and variable
 * changes go to the quest event handler. It keeps a list of registered chat windows and gives each
 * one a fresh chat node when a chat completes, a task completes or a scene fade-in finishes. A
 * transition flag, set at pre-fade-out and cleared at fade-in complete, keeps the phone call setup
 * from running mid-transition. A small event type carries a chat UI object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.GameSystems;

public class StarChatUIManager : gtSingleton<StarChatUIManager>
{
	/// <summary>
	/// Windows are added on registration and removed on unregistration, or during a refresh once
	/// they compare equal to null.
	/// </summary>
	public List<StarChatWindow> m_chatWindows = new List<StarChatWindow>();

	/// <summary>
	/// Each hook is added only if its manager exists when the singleton is built; a manager created
	/// later gets no callbacks from here.
	/// </summary>
	public StarChatUIManager()
	{
		if (ChatDataManager.Exists ())
		{
			ChatDataManager.Instance.AddCanSpendCostItemCallback (CanSpendCostItem);
			ChatDataManager.Instance.AddSpendCostItemCallback (SetSpendCostItem);
			ChatDataManager.Instance.AddVarAdjustCallback (HandleVarAdjust);
			ChatDataManager.Instance.AddRewardCallback (HandleReward);
			ChatDataManager.Instance.AddEventCallback (HandleEvent);
			ChatDataManager.Instance.AddSaveCallback (Save);
		}

		if (StarGameManager.Instance != null)
		{
			StarGameManager.Instance.EventHandler.AddCallback (ESceneTransition_Type.PreFadeOut, OnFadeOutStart);
			StarGameManager.Instance.EventHandler.AddCallback (ESceneTransition_Type.FadeInComplete, OnFadeInComplete);
		}

		if (gtTaskManager.Exists())
		{
			gtTaskManager.Instance.AddTaskCompleteCallback (TaskCompleted);
		}
	}

	private void Save ()
	{
	}

	private bool CanSpendCostItem (ChatCostItem CostItem)
	{
		return StarPlayerInfo.Instance.CheckCost (gtHelpers.Hash (CostItem.costName), CostItem.costValue);
	}

	/// <summary>
	/// Builds one name per cost, in the same order as the costs, so names line up with them by
	/// index. For example, a cost whose key is the hash of "prem" with value 5 gives "prem5", and
	/// an unknown key gives an empty name. With null costs the name list stays empty, but SpendCost
	/// is still called.
	/// </summary>
	private void SetSpendCostItem (List<Pair<int, int>> costs, RestPurchase.Purchase purchaseCallback, System.Object callbackData)
	{
		List<String> itemNames = new List<String> ();
		if (costs != null)
		{
			for (int i = 0; i < costs.Count; i++)
			{
				if (costs [i].First == gtHelpers.Hash("prem"))
				{
					itemNames.Add ("prem" + costs[i].Second);
				}
				else if (costs [i].First == gtHelpers.Hash("cash"))
				{
					itemNames.Add ("cash" + costs[i].Second);
				}
				else
				{
					itemNames.Add (String.Empty);
				}
			}
		}

		StarPlayerInfo.Instance.SpendCost (costs, purchaseCallback, itemNames, callbackData, false);
	}

	private void HandleReward (QuestRewardData reward)
	{
		if (gtRewardManager.Instance != null) {
			// The reward appears at the world point under the mouse, found through the main
			// camera.
			gtRewardManager.Instance.GenerateReward (Camera.main.ScreenToWorldPoint (Input.mousePosition), gtHelpers.Hash (reward.rewardId), reward.rewardAmount, -1);
		}
	}

	private void HandleEvent (QuestEventData eventData)
	{
		StarQuestEventHandler.QuestEvent (eventData);
	}

	private void HandleVarAdjust (QuestVarChangeData varChange)
	{
		StarQuestEventHandler.VariableChange (varChange);
	}

	public void RegisterWindow (StarChatWindow chatWindow)
	{
		m_chatWindows.Add (chatWindow);
		SetWindowChatNode(chatWindow);
	}

	public void UnRegisterWindow (StarChatWindow chatWindow)
	{
		m_chatWindows.Remove(chatWindow);
	}

	public void ChatComplete (StarChatWindow chatWindow)
	{
		RefreshChatWindows();
	}

	void TaskCompleted(Task task)
	{
		RefreshChatWindows ();

		if (ProjectManager.Instance.CurrActiveProject != null)
		{
			// The active project's energy used grows by the task's total clicks.
			ProjectManager.Instance.CurrActiveProject.basicData.energyUsed += task.Definition.TotalClicks;
		}
	}

	public void OnFadeOutStart (gtEvent evt)
	{
		inTransition = true;
	}

	public void OnFadeInComplete (gtEvent evt)
	{
		inTransition = false;
		RefreshChatWindows ();
	}

	/// <summary>
	/// Stays true from pre-fade-out until fade-in complete.
	/// </summary>
	bool inTransition = false;

	public void RefreshChatWindows ()
	{
		if (StarPhoneChatWindow.Instance != null && !inTransition) {
			StarPhoneChatWindow.Instance.SetupPhoneCall ();
		}

		for (int i = 0; i < m_chatWindows.Count; ++i)
		{
			// A removal shifts later entries down, so decrementing i checks the entry that moved
			// into this slot.
			if (m_chatWindows[i] == null)
			{
				m_chatWindows.RemoveAt(i);
				--i;
			}
			else if (m_chatWindows[i].ChatWindow.m_windowState == StarChatUIObject.ChatWindowState.Opened)
			{
				// An open window keeps its current node, so a chat in progress is not replaced.
				continue;
			}
			else
			{
				SetWindowChatNode(m_chatWindows[i]);
			}
		}
	}

	void SetWindowChatNode (StarChatWindow chatWindow)
	{
		if (ChatDataManager.Exists())
		{
			// The node is looked up by the window's location and anchor ids, with zero for the
			// other two arguments.
			ChatNodeData chatNode = ChatDataManager.Instance.GetChatNodeForEntity(chatWindow.LocationId, 0, chatWindow.AnchorId, 0);
			chatWindow.RefreshUI (chatNode);
		}
	}

	public bool CheckForCurrentChat()
	{
		for (int i = 0; i < m_chatWindows.Count; ++i)
		{
			// Returns true as soon as any registered window is in the Opened state.
			if (m_chatWindows [i].ChatWindow.m_windowState == StarChatUIObject.ChatWindowState.Opened) 
			{
				return true;
			}
		}

		return false;
	}

	public bool CheckForValidAutoOpen()
	{
		for (int i = 0; i < m_chatWindows.Count; ++i)
		{
			ChatNodeData chatNode = ChatDataManager.Instance.GetChatNodeForEntity (m_chatWindows [i].LocationId, 0, m_chatWindows [i].AnchorId, 0);

			// Returns true if any window's current node is marked for auto-open.
			if (chatNode != null && chatNode.autoOpen) {
				return true;
			}
		}

		return false;
	}

	public static void refreshChats(QuestEventData eventData)
	{
		// The event data is ignored; every call refreshes all windows.
		StarChatUIManager.Instance.RefreshChatWindows ();
	}
}

public class stChatEvent : gtEvent
{
	public StarChatUIObject chatObject;

	/// <summary>
	/// The chat object's gameObject is read in the base call, so the chat object must not be null.
	/// </summary>
	public stChatEvent(stChatEventType type, StarChatUIObject _chatObject) : base(type, _chatObject.gameObject ) 
	{
		chatObject = _chatObject;
	}
}
