/*
 * Chooses and steps through branching character conversations. Trees are registered into
 * m_chatTrees. A lookup by place, character and anchor first looks for an in-progress entry in the
 * saved active list. It then compares that entry with the highest-priority tree whose first node
 * passes the location, project and variable checks, and starts the new tree when it outranks the
 * entry. Choosing an answer checks each cost through the can-spend callbacks and hands the hashed
 * costs to the spend callbacks. It then resumes in onPurchaseCallback, which applies outcomes,
 * moves, rewinds or ends the tree's progress, saves, and reports the next node through the
 * caller's Purchase delegate.
 */
using System;
using System.Collections.Generic;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.Serialization;
using static RestPurchase;
using UnityEngine;

namespace pellaNo.Manager
{
	/// <summary>
	/// Init creates m_saveData only when m_chatTrees already holds at least one tree, so trees are
	/// added before Init runs; most lookups read the active list in m_saveData and nodes[0] of each
	/// registered tree.
	/// </summary>
	public class ChatDataManager : gtSingleton<ChatDataManager>
	{
		public static readonly string kVariableTableTypeId = "CMSD";
		public static readonly string kVariableTableName = "chat_data_manager";
		public static readonly int kVariableTableVersion = 1;

		public enum UIEvent
		{
			ChatProgressed,
			Show,
			Hide,
			Remove,
			/// <summary>
			/// Count sits last, so its value equals the number of events listed before it.
			/// </summary>
			Count
		}

		/// <summary>
		/// Flat record of one progress entry in the save buffer; SerializeIn reads the eight ints
		/// in exactly the order SerializeOut appends them, so a new field has to go in the same
		/// place in both methods.
		/// </summary>
		[Serializable]
		private class ChatNodeSerializeData
		{
			public int chatTreeName;
			public int firstNodeIndex;
			public int uniqueId;
			public int anchorName;
			public int locationName;
			public int entityName;
			public int genreId;
			public int lastIndex;

			#region Serialization Methods
			public BlErrorCode SerializeOut(gtBuffer buffer)
			{
				buffer.AppendValue(this.chatTreeName);
				buffer.AppendValue(this.firstNodeIndex);
				buffer.AppendValue(this.uniqueId);
				buffer.AppendValue(this.anchorName);
				buffer.AppendValue(this.locationName);
				buffer.AppendValue(this.entityName);
				buffer.AppendValue(this.genreId);
				buffer.AppendValue(this.lastIndex);

				return BlErrorCode.kSuccess;
			}

			public BlErrorCode SerializeIn(gtBuffer buffer)
			{
				this.chatTreeName = buffer.ReadInt32();
				this.firstNodeIndex = buffer.ReadInt32();
				this.uniqueId = buffer.ReadInt32();
				this.anchorName = buffer.ReadInt32();
				this.locationName = buffer.ReadInt32();
				this.entityName = buffer.ReadInt32();
				this.genreId = buffer.ReadInt32();
				this.lastIndex = buffer.ReadInt32();

				return BlErrorCode.kSuccess;
			}
			#endregion
		}

		/// <summary>
		/// The buffer layout is the entry count followed by one ChatNodeSerializeData per entry.
		/// baseChatNode, projectName and isProcedural are not part of the record; baseChatNode is
		/// meant to be relinked from chatTreeName and firstNodeIndex against the registered trees.
		/// </summary>
		public class SSaveData : IGtSerializable
		{
			#region Serialization Methods
			public BlErrorCode SerializeOut(gtBuffer buffer)
			{
				buffer.AppendValue(this.m_activeChatTrees.Count);
				for (int i = 0; i < this.m_activeChatTrees.Count; ++i)
				{
					ActiveChatTree currActiveChatTree = this.m_activeChatTrees[i];
					
					ChatNodeSerializeData activeChatTreeSerialize = new ChatNodeSerializeData();
					activeChatTreeSerialize.chatTreeName = currActiveChatTree.chatTreeName;
					activeChatTreeSerialize.firstNodeIndex = currActiveChatTree.firstNodeIndex;
					activeChatTreeSerialize.uniqueId = currActiveChatTree.uniqueId;
					activeChatTreeSerialize.anchorName = currActiveChatTree.anchorName;
					activeChatTreeSerialize.locationName = currActiveChatTree.locationName;
					activeChatTreeSerialize.entityName = currActiveChatTree.entityName;
					activeChatTreeSerialize.genreId = currActiveChatTree.genreId;
					activeChatTreeSerialize.lastIndex = currActiveChatTree.lastIndex;
					buffer.AppendObject(activeChatTreeSerialize);
				}
				return BlErrorCode.kSuccess;
			}

			/// <summary>
			/// Appends to the existing list rather than replacing it, so reading twice into the
			/// same object doubles the entries.
			/// </summary>
			public BlErrorCode SerializeIn(gtBuffer buffer)
			{
				int numChatActiveNodes = buffer.ReadInt32();
				for (int i = 0; i < numChatActiveNodes; ++i)
				{
					ChatNodeSerializeData activeChatTreeSerialize = buffer.ReadObject<ChatNodeSerializeData>();
					ActiveChatTree currActiveTree = new ActiveChatTree();
					currActiveTree.chatTreeName = activeChatTreeSerialize.chatTreeName;
					currActiveTree.firstNodeIndex = activeChatTreeSerialize.firstNodeIndex;
					currActiveTree.uniqueId = activeChatTreeSerialize.uniqueId;		
					currActiveTree.anchorName = activeChatTreeSerialize.anchorName;		
					currActiveTree.locationName = activeChatTreeSerialize.locationName;		
					currActiveTree.entityName = activeChatTreeSerialize.entityName;		
					currActiveTree.genreId = activeChatTreeSerialize.genreId;		
					currActiveTree.lastIndex = activeChatTreeSerialize.lastIndex;
					this.m_activeChatTrees.Add(currActiveTree);
				}
				return BlErrorCode.kSuccess;
			}
			#endregion
			public List<ActiveChatTree> m_activeChatTrees = new List<ActiveChatTree>();
		}

		/// <summary>
		/// Every registered tree; each has at least one node, because selection code reads nodes[0]
		/// without a check.
		/// </summary>
		public List<ChatTreeData> m_chatTrees = new List<ChatTreeData>();

		private SSaveData m_saveData;

		/// <summary>
		/// Boxed as the object handed through the spend callbacks and unboxed in
		/// onPurchaseCallback, carrying the chosen option and the caller's Purchase delegate across
		/// the spend step.
		/// </summary>
		private struct ChatCallbackObject
		{
			public ChatOptionData _selectedOption;
			public Purchase _baseWindowCallback;

			public ChatCallbackObject(ChatOptionData selectedOption, Purchase baseWindowCallback)
			{
				this._selectedOption = selectedOption;
				this._baseWindowCallback = baseWindowCallback;
			}
		}

		/// <summary>
		/// Can-spend callbacks vote on a single cost item; spend callbacks get all costs at once as
		/// pairs of hashed cost name and amount, plus the Purchase delegate and data to report back
		/// with.
		/// </summary>
		public delegate bool CanSpendCostItemCallback(ChatCostItem costItem);
		public delegate void SpendCostItemCallback(List<Pair<int, int>> chatCosts, Purchase purchaseCallback, object callbackData);

		public delegate void OutcomeVarAdjustCallback(QuestVarChangeData varAdjust);
		public delegate void OutcomeRewardCallback(QuestRewardData reward);
		public delegate void OutcomeEventCallback(QuestEventData eventData);
		public delegate void SaveCallback();

		/// <summary>
		/// Each list may hold several callbacks; the matching Call helper invokes all of them in
		/// registration order and only logs a warning when its list is empty.
		/// </summary>
		private List<CanSpendCostItemCallback> m_canSpendCallback = new List<CanSpendCostItemCallback>();
		private List<SpendCostItemCallback> m_spendCallback = new List<SpendCostItemCallback>();

		private List<OutcomeVarAdjustCallback> m_varAdjustCallbacks = new List<OutcomeVarAdjustCallback>();
		private List<OutcomeRewardCallback> m_rewardCallbacks = new List<OutcomeRewardCallback>();
		private List<OutcomeEventCallback> m_eventCallbacks = new List<OutcomeEventCallback>();
		private List<SaveCallback> m_saveCallbacks = new List<SaveCallback>();

		public void ClearChatTreeList()
		{
			this.m_chatTrees.Clear();
		}

		/// <summary>
		/// Rejects trees with no nodes because priority and location checks read nodes[0]. With
		/// replaceDuplicate only the first tree of the same name is removed, and the new tree is
		/// appended at the end rather than put in the old slot.
		/// </summary>
		public void AddChatTreeToList(ChatTreeData tree, bool replaceDuplicate = false)
		{
			if (tree.nodes.Count == 0)
			{
				throw new gtException("Trying to add a ChatTree that has no ChatNodes");
			}

			if (replaceDuplicate)
			{
				// find if there is a match before adding it
				for (int i = 0; i < this.m_chatTrees.Count; ++i)
				{
					if (this.m_chatTrees[i].name == tree.name)
					{
						this.m_chatTrees.RemoveAt(i);
						break;
					}
				}
			}

			this.m_chatTrees.Add(tree);
		}

		/// <summary>
		/// With no trees registered this returns before m_saveData exists. Otherwise m_saveData is
		/// the progress registered with the serialization manager, or a new one when there is no
		/// such manager. The loop points each entry's baseChatNode at nodes[firstNodeIndex] of the
		/// tree whose hashed name equals the entry's chatTreeName.
		/// </summary>
		protected override void Init()
		{
			if (this.m_chatTrees.Count == 0)
			{
				return;					// If someone is sending us nothing then don't bother initializing anything
			}

			if (gtStaticComponent<gtSerializationManager>.Exists())
				gtStaticComponent<gtSerializationManager>.Instance.RegisterSerializedData(kVariableTableTypeId, kVariableTableName, kVariableTableVersion, out this.m_saveData);
			else
				this.m_saveData = new SSaveData();

			// now find the chat trees that should be active (meaning we need to link them to the actual trees we know about)
			for (int i = 0; i < this.m_saveData.m_activeChatTrees.Count; ++i)
			{
				ActiveChatTree activeTree = this.m_saveData.m_activeChatTrees[i];
				for (int j = 0; j < this.m_chatTrees.Count; ++j)
				{
					ChatTreeData chatTree = this.m_chatTrees[j];
					if (gtHelpers.Hash(chatTree.name) == activeTree.chatTreeName)
					{
						activeTree.baseChatNode = chatTree.nodes[activeTree.firstNodeIndex];
						break;
					}
				}
			}
		}

		/// <summary>
		/// Non-call conversations only; entity, anchor and uniqueId all narrow the match.
		/// </summary>
		public ChatNodeData GetChatNodeForEntity(int locationName, int entityName, int anchorName, int uniqueId)
		{
			return this.GetChatNodeForEntity(locationName, entityName, anchorName, uniqueId, false);
		}

		/// <summary>
		/// Entity and anchor 0 are wildcards in CheckChatNode, so a call matches any character or
		/// anchor at the location; uniqueId 0 likewise matches any saved progress entry.
		/// </summary>
		public ChatNodeData GetChatNodeForCall(int locationName, int uniqueId = 0)
		{
			return this.GetChatNodeForEntity(locationName, 0, 0, uniqueId, true);
		}

		/// <summary>
		/// Considers call trees valid at the location, then starts the highest-priority one whose
		/// first node has a requirement named by the lowercased variable.
		/// </summary>
		public ChatNodeData GetChatNodeWithVariable(int locationName, string variable, int uniqueId = 0)
		{
			List<ChatTreeData> allValidTrees = this.GetAllChatTrees(locationName, 0, 0, true);

			return this.GetNodeWithVariable(allValidTrees, variable);
		}

		/// <summary>
		/// Every cost must pass the can-spend check first; one failing cost goes straight to
		/// onPurchaseCallback with false, which hands a null node to the caller, and the spend step
		/// is never reached.
		/// </summary>
		public void ChatOptionSelected(ChatOptionData selectedOption, Purchase baseWindowCallback)
		{
			if (selectedOption == null)
			{
				throw new gtException("The passed in selectedOption is null");
			}

			string charmOwnerNPCId = string.Empty;

			// A charm_prem cost is priced per NPC, so the owning node's anchor object is found by
			// name to read its StarNPCComponent id; with no anchor name the id stays empty.
			if (!string.IsNullOrEmpty(selectedOption.ownerNode.anchorName))
			{
				charmOwnerNPCId = GameObject.Find(selectedOption.ownerNode.anchorName).GetComponent<StarNPCComponent>().NPCUniqueId;
			}

			for (int i = 0; i < selectedOption.costs.Count; i++)
			{
				ChatCostItem costItem = selectedOption.costs[i];

				// A charm_prem cost is rewritten as prem carrying the NPC-specific price before
				// the can-spend check sees it.
				if (costItem.costName == "charm_prem")
				{
					costItem.costValue = StarUtilities.GetCharmCost(charmOwnerNPCId);
					costItem.costName = "prem";
				}

				if (!this.CallCanSpendCostItem(costItem))
				{
					this.onPurchaseCallback(false, new ChatCallbackObject(selectedOption, baseWindowCallback));
					return;
				}
			}

			// bestOption ends as the last option index in the node with a prem cost, chosenOption
			// as the index of the selected option. Example: options 0, 1 and 2, only option 2
			// costing prem, player picks 2: the analytics best-choice flag is true.
			bool chatNodeContainsCharm = false;
			int chosenOption = 0;
			int bestOption = 0;

			List<ChatOptionData> options = selectedOption.ownerNode.options; 
			for(int index = 0; index < options.Count; index++)
			{
				ChatOptionData option = options[index];

				for (int i = 0; i < option.costs.Count; i++)
				{
					if (option.costs[i].costName == "prem")
					{
						chatNodeContainsCharm = true;
						bestOption = index;
					}
					
				}

				if (option == selectedOption)
				{
					chosenOption = index;
				}
			}

			// Each cost becomes a pair of its hashed name and its amount, the form the spend
			// callbacks receive.
			List<Pair<int, int>> costs = new List<Pair<int, int>>();

			for (int i = 0; i < selectedOption.costs.Count; i++)
			{
				ChatCostItem costItem = selectedOption.costs[i];

				if (costItem.costName == "charm_prem")
				{
					costItem.costValue = StarUtilities.GetCharmCost(charmOwnerNPCId);
					costItem.costName = "prem";

					// For a charm_prem cost the charm decision is reported only when some option
					// in the node carries a prem cost; its sink event is tagged charm_add_npc,
					// while every other cost reports a decision and a charm_narrative sink.
					if (chatNodeContainsCharm)
					{
						StarAnalyticsEvents.CharmDecisionEvent(selectedOption.ownerNode.chatTreeName, chosenOption, (chosenOption == bestOption), selectedOption.costs[i].costValue);
					}

					StarAnalyticsEvents.SinkEvent(selectedOption.costs[i].costName, selectedOption.ownerNode.chatTreeName, "charm_add_npc", selectedOption.costs[i].costName, selectedOption.costs[i].costValue, "self");
				}
				else
				{
					StarAnalyticsEvents.CharmDecisionEvent(selectedOption.ownerNode.chatTreeName, chosenOption, (chosenOption == bestOption), selectedOption.costs[i].costValue);
					StarAnalyticsEvents.SinkEvent(selectedOption.costs[i].costName, selectedOption.ownerNode.chatTreeName, "charm_narrative", selectedOption.costs[i].costName, selectedOption.costs[i].costValue, "self");
				}

				costs.Add(new Pair<int, int>(gtHelpers.Hash(costItem.costName), costItem.costValue));
			}

			// Progress continues in onPurchaseCallback only when a spend callback invokes the
			// Purchase delegate passed here; with no spend callbacks only the warning is logged.
			this.CallSpendCostItem(costs, new Purchase(this.onPurchaseCallback), new ChatCallbackObject(selectedOption, baseWindowCallback));
		}

		/// <summary>
		/// Outcomes are applied before the next node is chosen, because a GOTO outcome rewrites the
		/// tree's lastIndex. The caller's delegate is always invoked, with a null node on failure
		/// or when the conversation ends.
		/// </summary>
		private  void onPurchaseCallback(bool successful, object callbackData)
		{
			ChatCallbackObject chatCallback = (ChatCallbackObject)callbackData;
			ChatOptionData selectedOption = chatCallback._selectedOption;
			ChatNodeData returnNode = null;

			if (successful)
			{
				StarSFXManager.TriggerSFX(sfxTriggerEvent.OnConvoNext, null);

				// perform any variable changes or events necessary for this response
				bool gotoToSelf = this.HandleOutcome(selectedOption);

				if (gotoToSelf)
				{
					// the goto event will either put us back at the beginning or at some other random location in the tree (goto can be a backwards link)
					ActiveChatTree tree = this.FindActiveChatTree(gtHelpers.Hash(selectedOption.ownerNode.chatTreeName));
					// After a GOTO, lastIndex already holds the target, so FindChatForIndex
					// searches down from the tree's first progress entry; lastIndex -1 yields that
					// base node itself.
					returnNode = this.FindChatForIndex(tree.baseChatNode, tree.lastIndex);
				}
				else if (selectedOption.targetNode != null)
				{
					// continue on with the next node in the sequence
					//     then redisplay the whole process again
					this.UpdateActiveChatTree(selectedOption.targetNode.chatTreeName, selectedOption);
					// The tree's lastIndex has just been set to this option's targetNodeIndex, the
					// key FindChatForIndex looks up when the conversation resumes.
					returnNode = selectedOption.targetNode;
				}
				else
				{
					// this is the end of the chat tree, so remove it
					this.RemoveActiveChatTree(selectedOption.ownerNode);
					// Every progress entry for this tree has been dropped, and a procedural tree
					// is removed from m_chatTrees as well, so it cannot be offered again.
					returnNode = null;
				}

				// Runs only on success and after progress was updated, so a save captures the new
				// position.
				this.CallSaveCallbacks();
			}

			chatCallback._baseWindowCallback(successful, returnNode);
		}

		/// <summary>
		/// Drops the registered trees and all progress entries held in m_saveData before the base
		/// singleton cleanup.
		/// </summary>
		protected override void Cleanup()
		{
			this.m_chatTrees.Clear();
			// Init leaves m_saveData unset when no trees were registered.
			if (this.m_saveData != null)
				this.m_saveData.m_activeChatTrees.Clear();
			base.Cleanup();
		}

		public void AddCanSpendCostItemCallback(CanSpendCostItemCallback callback)
		{
			this.m_canSpendCallback.Add(callback);
		}

		public void AddSpendCostItemCallback(SpendCostItemCallback callback)
		{
			this.m_spendCallback.Add(callback);
		}

		public void AddVarAdjustCallback(OutcomeVarAdjustCallback callback)
		{
			this.m_varAdjustCallbacks.Add(callback);
		}

		public void AddRewardCallback(OutcomeRewardCallback callback)
		{
			this.m_rewardCallbacks.Add(callback);
		}

		public void AddEventCallback(OutcomeEventCallback callback)
		{
			this.m_eventCallbacks.Add(callback);
		}

		public void AddSaveCallback(SaveCallback callback)
		{
			this.m_saveCallbacks.Add(callback);
		}

		/// <summary>
		/// Matches by reference, not name, and removes at most one tree; progress entries for that
		/// tree stay in the save data.
		/// </summary>
		public void RemoveChatTree(ChatTreeData tree)
		{
			for (int i = 0; i < this.m_chatTrees.Count; ++i)
			{
				if (ReferenceEquals(this.m_chatTrees[i], tree))
				{
					this.m_chatTrees.RemoveAt(i);
					return; // our work here is done
				}
			}
		}

		/// <summary>
		/// Votes are combined with a logical and, so once a callback returns false the remaining
		/// ones are skipped by short-circuiting. With no callbacks the cost is allowed after the
		/// warning.
		/// </summary>
		private bool CallCanSpendCostItem(ChatCostItem costItem)
		{
			if (this.m_canSpendCallback.Count == 0)
			{
				gtLogger.LogWarning("managers", "Chat Data Manager has no CanSpendCostItem callbacks added to it.");
			}

			bool canPurchase = true;

			for (int i = 0; i < this.m_canSpendCallback.Count; i++)
			{
				canPurchase = canPurchase && this.m_canSpendCallback[i](costItem);
			}

			return canPurchase;
		}

		private void CallSpendCostItem(List<Pair<int, int>> chatCosts, Purchase purchaseCallback, object callbackData)
		{
			if (this.m_spendCallback.Count == 0)
			{
				gtLogger.LogWarning("managers", "Chat Data Manager has no SpendCostItem callbacks added to it.");
			}

			for (int i = 0; i < this.m_spendCallback.Count; i++)
			{
				this.m_spendCallback[i](chatCosts, purchaseCallback, callbackData);
			}
		}

		/// <summary>
		/// Invoked once per variable change, in the order the outcome lists them.
		/// </summary>
		private void CallOutcomeVarAdjusts(QuestVarChangeData varAdjust)
		{
			if (this.m_varAdjustCallbacks.Count == 0)
			{
				gtLogger.LogWarning("managers", "Chat Data Manager has no OutcomeVarAdjusts callbacks added to it.");
			}

			for (int i = 0; i < this.m_varAdjustCallbacks.Count; i++)
			{
				this.m_varAdjustCallbacks[i](varAdjust);
			}
		}

		private void CallOutcomeRewards(QuestRewardData reward)
		{
			if (this.m_rewardCallbacks.Count == 0)
			{
				gtLogger.LogWarning("managers", "Chat Data Manager has no OutcomeRewards callbacks added to it.");
			}

			for (int i = 0; i < this.m_rewardCallbacks.Count; i++)
			{
				this.m_rewardCallbacks[i](reward);
			}
		}

		private void CallOutcomeEvents(QuestEventData eventData)
		{
			if (this.m_eventCallbacks.Count == 0)
			{
				gtLogger.LogWarning("managers", "Chat Data Manager has no OutcomeEvents callbacks added to it.");
			}

			for (int i = 0; i < this.m_eventCallbacks.Count; i++)
			{
				this.m_eventCallbacks[i](eventData);
			}
		}

		private void CallSaveCallbacks()
		{
			if (this.m_saveCallbacks.Count == 0)
			{
				gtLogger.LogWarning("managers", "Chat Data Manager has no Save callbacks added to it.");
			}

			for (int i = 0; i < this.m_saveCallbacks.Count; i++)
			{
				this.m_saveCallbacks[i]();
			}
		}

		/// <summary>
		/// Returns the node at the saved position of the first entry that matches. uniqueId 0
		/// matches any entry, and entries whose base node is of the other kind, call or not, are
		/// skipped. Since a started tree adds one entry per node, the location and entity checks
		/// run against each node's own data.
		/// </summary>
		private ChatNodeData GetActiveChatNode(int locationName, int entityName, int anchorName, int uniqueId, bool callChats)
		{
			for (int i = 0; i < this.m_saveData.m_activeChatTrees.Count; ++i)
			{
				ActiveChatTree activeChat = this.m_saveData.m_activeChatTrees[i];
				if (uniqueId != 0 && activeChat.uniqueId != uniqueId)
				{
					continue;
				}

				if (callChats != activeChat.baseChatNode.isCall)
				{
					continue;
				}

				// make sure the ActiveChatTree is on the same entity
				if (!this.CheckChatNode(activeChat.baseChatNode, locationName, entityName, anchorName))
				{
					continue;
				}

				return this.FindChatForIndex(activeChat.baseChatNode, activeChat.lastIndex);
			}

			return null;
		}

		/// <summary>
		/// Depth-first search over option targets for the option whose targetNodeIndex equals
		/// index; -1 means the conversation sits at baseNode. Example: base options target 1 and 2,
		/// and node 2 has an option targeting 5; asking for 5 checks 1, searches node 1's subtree,
		/// checks 2, then finds 5 under node 2. Null when nothing matches.
		/// </summary>
		private ChatNodeData FindChatForIndex(ChatNodeData baseNode, int index)
		{
			if (index == -1)
			{
				return baseNode;
			}

			// look at all the options to see if anyone uses this targetNode
			for (int i = 0; i < baseNode.options.Count; ++i)
			{
				if (baseNode.options[i].targetNode == null)
				{
					continue;
				}

				// found it, return it
				if (baseNode.options[i].targetNodeIndex == index)
				{
					return baseNode.options[i].targetNode;
				}

				ChatNodeData childNode = this.FindChatForIndex(baseNode.options[i].targetNode, index);
				if (childNode != null)
				{
					return childNode;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first entry in list order carrying the hashed tree name, or null.
		/// </summary>
		private ActiveChatTree FindActiveChatTree(int treeName)
		{
			for (int i = 0; i < this.m_saveData.m_activeChatTrees.Count; ++i)
			{
				ActiveChatTree activeTree = this.m_saveData.m_activeChatTrees[i];
				if (activeTree.chatTreeName == treeName)
				{
					return activeTree;
				}
			}

			return null;
		}

		/// <summary>
		/// A null option rewinds to the base node by storing -1; otherwise the option's
		/// targetNodeIndex is stored. Only the first entry with the tree name is updated.
		/// </summary>
		private void UpdateActiveChatTree(string treeName, ChatOptionData chatNodeOption)
		{
			ActiveChatTree activeTree = this.FindActiveChatTree(gtHelpers.Hash(treeName));
			
			if (chatNodeOption == null)
			{
				activeTree.lastIndex = -1;
			}
			else
			{
				activeTree.lastIndex = chatNodeOption.targetNodeIndex;
			}
		}

		/// <summary>
		/// Scans from the end and removes one procedural tree with the matching hashed name; a
		/// non-procedural tree of that name stays registered.
		/// </summary>
		private void RemoveCorrespondingProceduralChatTree(ActiveChatTree activeTree)
		{
			// go through and remove the corresponding node in the procedural array
			for (int i = this.m_chatTrees.Count - 1; i >= 0; --i)
			{
				if (activeTree.chatTreeName == gtHelpers.Hash(this.m_chatTrees[i].name) &&  this.m_chatTrees[i].isProcedural)
				{
					this.m_chatTrees.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Removes every progress entry for the node's tree, stepping i back after each removal so
		/// the entry that slides into slot i is still checked; the procedural tree data is removed
		/// only once even if several entries carry isProcedural.
		/// </summary>
		private void RemoveActiveChatTree(ChatNodeData chatNode)
		{
			bool removedTree = false;
			for (int i = 0; i < this.m_saveData.m_activeChatTrees.Count; ++i)
			{
				ActiveChatTree chatNodeTree = this.m_saveData.m_activeChatTrees[i];
				if (chatNodeTree.chatTreeName == gtHelpers.Hash(chatNode.chatTreeName))
				{
					this.m_saveData.m_activeChatTrees.RemoveAt(i);
					--i;
					if (chatNodeTree.isProcedural && !removedTree)
					{
						// we need to actually remove the chat tree from the list of chat trees
						this.RemoveCorrespondingProceduralChatTree(chatNodeTree);
						removedTree = true;
					}
				}
			}
		}

		/// <summary>
		/// Example: active node at priority 4 and valid trees whose first nodes have priorities 5,
		/// 3 and 5. The 3 is dropped, and since 5 &gt; 4 one of the two remaining trees is picked
		/// at random and started. An active node at priority 5 or higher would be returned instead,
		/// keeping the conversation in progress.
		/// </summary>
		private ChatNodeData GetChatNodeForEntity(int locationName, int entityName, int anchorName, int uniqueId, bool callChats)
		{
			// first, check the active chat nodes by seeing if the uniqueId and location/entity/anchors line up
			ChatNodeData activeChatNode = this.GetActiveChatNode(locationName, entityName, anchorName, uniqueId, callChats);

			// if we have an activeChatNode, then we should use it (since its the one in the midst of the tree)
			// if we didn't find an activeChatNode, then search through the available ChatTreeData options looking for the highest priority one to use

			List<ChatTreeData> allValidTrees = this.GetAllChatTrees(locationName, entityName, anchorName, callChats);

			if (activeChatNode == null && allValidTrees.Count == 0)
			{
				return null;
			}

			// get rid of all lower priority chat trees
			int highestChatTreePriority = this.GetHighestPriority(allValidTrees);
			// Removing and stepping i back keeps the scan on the element that moved into slot i.
			for (int i = 0; i < allValidTrees.Count; ++i)
			{
				ChatNodeData firstNode = allValidTrees[i].nodes[0];
				if (firstNode.priority < highestChatTreePriority)
				{
					allValidTrees.RemoveAt(i);
					--i;
				}
			}
			
			// check of the highest priority node is the active chat node
			//		if so, return that active chat node
			//		otherwise, start this new active chat node
			if (allValidTrees.Count == 0 || (activeChatNode != null && highestChatTreePriority <= activeChatNode.priority))
			{
				// Also reached when no tree is valid but an active node exists, since
				// GetHighestPriority returns int.MinValue for an empty list and nothing is
				// filtered.
				return activeChatNode;
			}
			
			// The int overload of Random.Range excludes the upper bound, so the pick is always a
			// valid index among the equally ranked trees.
			int randChatNode = UnityEngine.Random.Range(0, allValidTrees.Count);
			ChatTreeData validTree = allValidTrees[randChatNode];

			// One progress entry is created per node, each with that node as base and its position
			// as firstNodeIndex, all starting at lastIndex -1; the first node is what the caller
			// shows.
			for (int i = 0; i < validTree.nodes.Count; ++i)
			{
				ChatNodeData currNode = validTree.nodes[i];
				ActiveChatTree newActiveNode = new ActiveChatTree();
				newActiveNode.baseChatNode = currNode;
				newActiveNode.chatTreeName = gtHelpers.Hash(validTree.name);
				newActiveNode.firstNodeIndex = i;
				newActiveNode.uniqueId = uniqueId;
				newActiveNode.anchorName = gtHelpers.Hash(currNode.anchorName);
				newActiveNode.locationName = gtHelpers.Hash(currNode.locationName);
				newActiveNode.projectName = currNode.projectNameHash;
				newActiveNode.entityName = gtHelpers.Hash(currNode.entityName);
				newActiveNode.lastIndex = -1;
				newActiveNode.isProcedural = validTree.isProcedural;
				this.m_saveData.m_activeChatTrees.Add(newActiveNode);
			}

			return validTree.nodes[0];
		}

		/// <summary>
		/// Keeps trees whose first node is of the requested kind, call or not, and passes
		/// CheckChatNode; order follows m_chatTrees.
		/// </summary>
		private List<ChatTreeData> GetAllChatTrees(int locationName, int entityName, int anchorName, bool callChats)
		{
			List<ChatTreeData> validChatTrees = new List<ChatTreeData>();
			for (int i = 0; i < this.m_chatTrees.Count; ++i)
			{
				ChatTreeData chatTree = this.m_chatTrees[i];
				ChatNodeData currNode = chatTree.nodes[0];

				// check if we've got the right calling/node
				if ((callChats && !currNode.isCall) ||
					(!callChats && currNode.isCall))
				{
					continue;
				}

				// make sure the ChatTreeData is on the same entity
				if (!this.CheckChatNode(currNode, locationName, entityName, anchorName))
				{
					continue;
				}

				validChatTrees.Add(chatTree);
			}

			return validChatTrees;
		}

		private bool HandleOutcome(ChatOptionData selectedOption)
		{
			for (int i = 0; i < selectedOption.onSelectOutcome.outcomeVarChanges.Count; ++i)
			{
				this.CallOutcomeVarAdjusts(selectedOption.onSelectOutcome.outcomeVarChanges[i]);
			}

			for (int i = 0; i < selectedOption.onSelectOutcome.outcomeRewards.Count; ++i)
			{
				this.CallOutcomeRewards(selectedOption.onSelectOutcome.outcomeRewards[i]);
				StarAnalyticsEvents.SourceEvent(selectedOption.onSelectOutcome.outcomeRewards[i].rewardId, "chat", selectedOption.ownerNode.chatTreeName, selectedOption.onSelectOutcome.outcomeRewards[i].rewardAmount);
			}

			bool gotoNode = false;
			for (int i = 0; i < selectedOption.onSelectOutcome.outcomeEvents.Count; ++i)
			{
				QuestEventData eventData = selectedOption.onSelectOutcome.outcomeEvents[i];
				if (eventData.eventType == "GOTO")
				{
					this.HandleGotoEvent(selectedOption.ownerNode, Convert.ToInt32(eventData.eventParams[0]));
					gotoNode = true;
				}
				else if (eventData.eventType == "TODO")
				{
					if (gtSingleton<QuestDataManager>.Exists())
					{
						QuestDataManager.Instance.StartQuest(gtHelpers.Hash(eventData.eventParams[0]));
					}
				}
				else
				{
					this.CallOutcomeEvents(eventData);
				}
			}

			return gotoNode;
		}

		/// <summary>
		/// Breadth-first search by referenceId, starting at the base node of the tree's first
		/// progress entry. A match on the base rewinds to -1; a match on an option's target stores
		/// that option's targetNodeIndex. Only the first match in queue order counts; with none,
		/// progress is left unchanged and a warning is logged.
		/// </summary>
		private void HandleGotoEvent(ChatNodeData fromNode, int referenceId)
		{
			ActiveChatTree activeTree = this.FindActiveChatTree(gtHelpers.Hash(fromNode.chatTreeName));

			if (activeTree.baseChatNode.referenceId == referenceId)
			{
				this.UpdateActiveChatTree(fromNode.chatTreeName, null);
				return;
			}

			List<ChatOptionData> queuedChatOptions = new List<ChatOptionData>(activeTree.baseChatNode.options);

			while (queuedChatOptions.Count > 0)
			{
				ChatOptionData option = queuedChatOptions[0];
				queuedChatOptions.RemoveAt(0);

				if (option.targetNode == null)
				{
					continue;
				}

				if (referenceId == option.targetNode.referenceId)
				{
					this.UpdateActiveChatTree(option.targetNode.chatTreeName, option);
					return;
				}
				else
				{
					queuedChatOptions.AddRange(option.targetNode.options);
				}
			}

			gtLogger.LogWarning("managers", "Could not find GOTO chat node");
		}

		/// <summary>
		/// A requirement passes when the variable lies in its inclusive range; e.g. min 2, max 4
		/// accepts 2 through 4 and rejects 5. An empty list passes.
		/// </summary>
		private bool CheckVarReqs(List<ChatRequirementItem> requirements)
		{
			for (int i = 0; i < requirements.Count; ++i)
			{
				ChatRequirementItem currReq = requirements[i];
				int val = gtVariableTable.GetValue(gtHelpers.Hash(currReq.requirementName));

				if (val < currReq.minValue || val > currReq.maxValue)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// A not_ prefix inverts the location test: for not_market, a query for the hashed market
		/// fails and any other location passes. A node at everywhere passes any location, and a
		/// locationName of 0 skips the test. projectNameHash 0 fits any project; otherwise it must
		/// equal the active project's hash when one is active. Entity and anchor 0 are wildcards,
		/// and variable requirements are checked last.
		/// </summary>
		private bool CheckChatNode(ChatNodeData chatNode, int locationName, int entityName, int anchorName)
		{
			bool notLocation = false;
			string cleanLocationName = chatNode.locationName;

			if (chatNode.locationName.StartsWith("not_"))
			{
				notLocation = true;
				cleanLocationName = chatNode.locationName.Substring("not_".Length);
			}

			bool correctLocation = gtHelpers.Hash(cleanLocationName) == locationName;

			bool correctProjectName = true;
			if (ProjectManager.Instance.CurrActiveProject != null)
			{
				correctProjectName = (chatNode.projectNameHash == ProjectManager.Instance.CurrActiveProject.projectDef.nameHash);
			}

			if (locationName != 0)
			{
				if ((!correctLocation && !notLocation) || (notLocation && correctLocation))
				{
					if (chatNode.locationName != "everywhere")
					{
						return false;
					}
				}
			}

			if ((chatNode.projectNameHash != 0) && (false == correctProjectName))
			{
				return false;
			}

			if (entityName != 0 && gtHelpers.Hash(chatNode.entityName) != entityName)
			{
				return false;
			}

			if (anchorName != 0 && gtHelpers.Hash(chatNode.anchorName) != anchorName)
			{
				return false;
			}

			if (!this.CheckVarReqs(chatNode.requirements))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Compares only each tree's first-node priority; an empty list returns int.MinValue.
		/// </summary>
		private int GetHighestPriority(List<ChatTreeData> chatTrees)
		{
			int highestPriority = int.MinValue;
			for (int i = 0; i < chatTrees.Count; ++i)
			{
				ChatTreeData currTree = chatTrees[i];
				ChatNodeData firstNode = currTree.nodes[0];
				if (firstNode.priority > highestPriority)
				{
					highestPriority = firstNode.priority;
				}
			}

			return highestPriority;
		}

		/// <summary>
		/// Ties keep the earlier tree because the comparison is strict. Unlike
		/// GetChatNodeForEntity, only one progress entry is added, for node 0 with uniqueId 0.
		/// </summary>
		private ChatNodeData GetNodeWithVariable(List<ChatTreeData> chatTrees, string variableName)
		{
			int highestPriority = int.MinValue;
			ChatNodeData retValue = null;
			ChatTreeData baseTree = null;
			for (int i = 0; i < chatTrees.Count; ++i)
			{
				ChatTreeData currTree = chatTrees[i];
				ChatNodeData firstNode = currTree.nodes[0];

				for (int j = 0; j < firstNode.requirements.Count; ++j)
				{
					if (firstNode.priority > highestPriority && firstNode.requirements[j].requirementName == variableName.ToLower())
					{
						highestPriority = firstNode.priority;
						baseTree = currTree;
						retValue = firstNode;
					}
				}
			}

			if (retValue == null)
			{
				return null;
			}

			ActiveChatTree newActiveNode = new ActiveChatTree();
			newActiveNode.baseChatNode = retValue;
			newActiveNode.chatTreeName = gtHelpers.Hash(baseTree.name);
			newActiveNode.firstNodeIndex = 0;
			newActiveNode.uniqueId = 0;
			newActiveNode.anchorName = gtHelpers.Hash(retValue.anchorName);
			newActiveNode.locationName = gtHelpers.Hash(retValue.locationName);
			newActiveNode.projectName = retValue.projectNameHash;
			newActiveNode.entityName = gtHelpers.Hash(retValue.entityName);
			newActiveNode.lastIndex = -1;
			newActiveNode.isProcedural = baseTree.isProcedural;
			this.m_saveData.m_activeChatTrees.Add(newActiveNode);

			return retValue;
		}
	}
}
