/*
 * Plain data types for chat trees. A ChatTreeData holds ChatNodeData nodes, and each node carries
 * text lines, requirements and ChatOptionData choices; each choice holds its owner node, a target
 * node by index and by reference, costs and an outcome. ActiveChatTree describes one tree in use,
 * with its identifying fields held as ints and a base node. ChatCostItem can be built from a
 * "name:value" string and turned into display text.
 */
namespace pellaNo.Manager
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class ChatCostItem
    {
		public string costName = string.Empty;
		public int costValue;
		
		protected static char[] splitter = new char[]{':'};
		
		public ChatCostItem()
		{
			costName = string.Empty;
			costValue = 0;
		}
	
		public ChatCostItem(string name, int val)
		{
			costName = name;
			costValue = val;
		}

		/// <summary>
		/// Splits on ':' and accepts only exactly two pieces, so "cash:50" gives costName "cash"
		/// and costValue 50. "a:b:c" or a string with no colon leaves the defaults of empty name
		/// and 0. A non-numeric value keeps the name and leaves costValue at 0, because TryParse
		/// writes 0 on failure.
		/// </summary>
		public ChatCostItem(string unparsedCostStr)
		{
			string[] pieces = unparsedCostStr.Split(splitter);

			if(pieces.Length != 2)
			{return;}

			costName = pieces[0];
			if(!Int32.TryParse(pieces[1], out costValue))
			{}
		}

		/// <summary>
		/// Known names map to labels, and the premium names add "s" only when the value is above 1:
		/// ("prem", 3) gives "3 B-Gems" and ("prem", 1) gives "1 B-Gem". An unknown name is
		/// appended with no space, so ("gold", 5) gives "5gold".
		/// </summary>
		public override string ToString()
		{
			string useCost;

			if(costName == "prem" || costName == "charm_prem" || costName == "tut_prem")
			{
				useCost = " B-Gem";
				if(costValue > 1) {useCost += "s";}
			}
			else if(costName == "cash")
			{
				useCost = " Cash";
			}
			else if(costName == "energy")
			{
				useCost = " Energy";
			}
			else if(costName == "tc")
			{
				useCost = " Unobtainium";
			}
			else
			{
				useCost = costName;
			}

			return costValue.ToString() + useCost;
		}
    }
	
	public class ChatRequirementItem
	{
		public string requirementName = string.Empty;
		public int minValue;
		public int maxValue;
		
		public ChatRequirementItem()
		{
			requirementName = string.Empty;
			minValue = 0;
			maxValue = 0;
		}

		public ChatRequirementItem(string reqName, int minVal, int maxVal)
		{
			requirementName = reqName;
			minValue = minVal;
			maxValue = maxVal;
		}
	}

	public class ChatOptionData
	{
		public string text = string.Empty;

		// stuff that doesn't change during execution
		public int targetNodeIndex;
		public ChatNodeData targetNode;
		public ChatNodeData ownerNode;
	
		// these can be cached.
		public List<ChatCostItem> costs = new List<ChatCostItem>();
		
		public QuestOutcome onSelectOutcome = new QuestOutcome();
	}
	
	public class ChatNodeData
    {
		public string chatTreeName = string.Empty;
		
		public int projectNameHash;
		public int referenceId;
		
		public bool isCall = false;

		public bool autoOpen = false;
	
		public int priority;
		public int type;

		public string style;

		public List<string> text = new List<string>();
		public List<ChatOptionData> options = new List<ChatOptionData>();
		public List<ChatRequirementItem> requirements = new List<ChatRequirementItem>();
		
		public string startSoundId;

		public int npc_facingOverride;
		public int chat_facingOverride;

		public string anchorName = string.Empty;
		public string locationName = string.Empty;
		public string entityName = string.Empty;
	}
	
	public class ChatTreeData
	{
		public string name = string.Empty;
		public bool isProcedural;
		public List<ChatNodeData> nodes = new List<ChatNodeData>();
	}

	public class ActiveChatTree
	{
		public ChatNodeData baseChatNode;

		public int chatTreeName;
		public int firstNodeIndex;
		public int uniqueId;

		public int anchorName;
		public int locationName;
		public int projectName;
		public int entityName;
		public int genreId;

		public int lastIndex;
		
		public bool isProcedural;
	}
}
