/*
 * Loads game data from a command file. RunCommandList has gtCommandBufferManager run the file,
 * then drains the buffer by calling DoCommand until no command is active, and each command is
 * passed to a handler. The default handler dispatches on the command name and builds roles,
 * audition thresholds and project prefixes, which go to ProjectManager, writes fame ranks into the
 * parallel lists in StarUtilities, and forwards var_setter to StarQuestEventHandler. Parameters
 * arrive as strings named param1, param2 and so on, and optional numbers are parsed only when
 * present, so absent ones keep struct defaults.
 */
using pellaNo.Objects;
using pellaNo.Manager;
using System;
using System.Globalization;
using pellaNo.GameSystems;
using pellaNo.Collections;
using UnityEngine;
using System.Linq;

public class StarCommandMethods
{
	public StarCommandMethods ()
	{
	}
	
	
	public static void RunCommandList(string fileName, gtCommandBufferManager.HandleCommandCB CommandCB = null)
	{
        // Without a caller-supplied handler, commands go to HandleCommands.
        if (CommandCB == null)
        {
            CommandCB = new gtCommandBufferManager.HandleCommandCB(HandleCommands);
        }
        
		BlErrorCode errorCode = gtStaticComponent<gtCommandBufferManager>.Instance.RunCommandBuffer(fileName,CommandCB);
        // If the buffer fails to start, no command runs; otherwise the loop processes the whole
        // file synchronously before returning.
        if (errorCode == BlErrorCode.kSuccess)
        {
            while (gtStaticComponent<gtCommandBufferManager>.Instance.HasActiveCommand())
            {

                gtStaticComponent<gtCommandBufferManager>.Instance.DoCommand();
            }
        }
	}
	
	/// <summary>
	/// Unknown command names are ignored, and true is returned for every command.
	/// </summary>
	private static bool HandleCommands(gtCommand cmd)
    {
		if (cmd.Name == "add_role")
        {
            AddRole(cmd);
        }
        else if (cmd.Name == "add_threshold")
        {
            AddThreshold(cmd);
        }
        else if (cmd.Name == "add_prefix")
        {
            AddPrefix(cmd);
        }
        else if (cmd.Name == "add_famerank")
        {
            AddFameRank(cmd);
        }
        else if(cmd.Name == "var_setter")
        {
            VarSetter(cmd);
        }
        return true;
	}
	
	public static void VarSetter(gtCommand cmd)
	{
		// param1 is a requirement string; param2's variable change is applied only when those
		// requirements hold.
		if(StarQuestEventHandler.CheckRequirements((string)cmd.GetParameter("param1")))
		{
			StarQuestEventHandler.SetVarChange((string)cmd.GetParameter("param2"));
		}
	}
	
	public static void AddRole(gtCommand cmd)
    {
		SProjectRole projectRole = new SProjectRole ();
		
		string name = (string)cmd.GetParameter ("param1");
		projectRole.name = name;
		// The role id is the hash of its name, so two roles with the same name share an id.
		projectRole.id = gtHelpers.Hash (name);
		
		string param2 = (string)cmd.GetParameter ("param2");
		if (param2 != null && param2 != string.Empty)
		{
			// Integer fields use int.Parse with the current culture and throw FormatException on
			// malformed text, while float fields use the invariant culture so "1.5" parses the
			// same on every locale.
			projectRole.levelReq = int.Parse (param2);
		}
		
		string param3 = (string)cmd.GetParameter ("param3");
		if (param3 != null && param3 != string.Empty)
		{
			projectRole.fameMin = int.Parse (param3);
		}
		
		string param4 = (string)cmd.GetParameter ("param4");
		if (param4 != null && param4 != string.Empty)
		{
			projectRole.fameMax = int.Parse (param4);
		}
		
		string param5 = (string)cmd.GetParameter ("param5");
		if (param5 != null && param5 != string.Empty)
		{
			projectRole.timeSeconds = int.Parse (param5);
		}
		
		string param6 = (string)cmd.GetParameter ("param6");
		if (param6 != null && param6 != string.Empty)
		{
			projectRole.targetPerformance = int.Parse (param6);
		}
		
		string param7 = (string)cmd.GetParameter ("param7");
		if (param7 != null && param7 != string.Empty)
		{
			projectRole.fameRewardMin = float.Parse (param7, CultureInfo.InvariantCulture);
		}
		
		string param8 = (string)cmd.GetParameter ("param8");
		if (param8 != null && param8 != string.Empty)
		{
			projectRole.fameRewardMax = float.Parse (param8, CultureInfo.InvariantCulture);
		}
		string param9 = (string)cmd.GetParameter("param9");
		if (param9 != null && param9 != string.Empty)
		{
			projectRole.relationRewardMin = int.Parse(param9);
		}
		
		string param10 = (string)cmd.GetParameter("param10");
		if (param10 != null && param10 != string.Empty)
		{
			projectRole.relationRewardMax = int.Parse(param10);
		}
		//parse project rewards chart
		string projectRewardsString = (string)cmd.GetParameter("param11");
		projectRole.projectRewards = new gtHashTable<SProjectReward>();
		// param11 must be present and holds "key=min:max" entries split by ';', for example
		// "gold=10:20;xp=5:8", which gives an entry under Hash("gold") with min 10 and max 20.
		string[] projectRewardsArr = projectRewardsString.Split(new char[]{';'},System.StringSplitOptions.RemoveEmptyEntries);
		for(int i=0; i<Enumerable.Count(projectRewardsArr); i++)
		{
			if(!projectRewardsArr[i].Contains("="))
			{
				// Entries without '=' are skipped, but each entry that is kept must have both a
				// min and a max after ':'.
				continue;
			}
			string reward_key_string = projectRewardsArr[i].Split(new char[]{'='},System.StringSplitOptions.RemoveEmptyEntries)[0];
            int reward_key_index = gtHelpers.Hash(reward_key_string);
			string reward_data = projectRewardsArr[i].Split(new char[]{'='},System.StringSplitOptions.RemoveEmptyEntries)[1];
			projectRole.projectRewards [reward_key_index] = new SProjectReward();
			projectRole.projectRewards[reward_key_index].minReward = int.Parse(reward_data.Split(new char[]{':'},System.StringSplitOptions.RemoveEmptyEntries)[0]);
			projectRole.projectRewards[reward_key_index].maxReward = int.Parse(reward_data.Split(new char[]{':'},System.StringSplitOptions.RemoveEmptyEntries)[1]);
		}
		// The count is taken from the raw split, so skipped entries and repeated keys, where a
		// later entry replaces an earlier one, are still counted.
		projectRole.numProjectRewards = Enumerable.Count(projectRewardsArr);

		gtStaticComponent<ProjectManager>.Instance.AddProjectRole(projectRole);
	}
	
	public static void AddThreshold(gtCommand cmd)
	{
		SAuditionThreshold auditionThreshold = new SAuditionThreshold();
		string param1 = (string)cmd.GetParameter("param1");
		if(param1 != null && param1 != string.Empty)
		{
			auditionThreshold.level = int.Parse(param1);
		}
		
		string param2 = (string)cmd.GetParameter("param2");
		if(param2 != null && param2 != string.Empty)
		{
			auditionThreshold.minProfessional = int.Parse(param2);
		}

		string param3 = (string)cmd.GetParameter ("param3");
		if (param3 != null && param3 != string.Empty)
		{
			auditionThreshold.maxProfessional = int.Parse (param3);
		}
	
		gtStaticComponent<ProjectManager>.Instance.AddAuditionThreshold(auditionThreshold);
	}
	
	public static void AddPrefix(gtCommand cmd)
	{
		SProjectPrefix  projectPrefix = new SProjectPrefix();
		
		string name = (string)cmd.GetParameter ("param1");
		projectPrefix.name = name;

		string param2 = (string)cmd.GetParameter("param2");
		// Unlike roles, the prefix id is hashed from param2, not from the display name in param1.
		projectPrefix.id = gtHelpers.Hash(param2);
		
		string param3 = (string)cmd.GetParameter("param3");
		if (param3 != null && param3 != string.Empty)
		{
			projectPrefix.levelReq = int.Parse(param3);
		}
		
		string param4 = (string)cmd.GetParameter("param4");
		if (param4 != null && param4 != string.Empty)
		{
			projectPrefix.fameMin = int.Parse(param4);
		}
		
		string param5 = (string)cmd.GetParameter("param5");
		if (param5 != null && param5 != string.Empty)
		{
			projectPrefix.fameMax = int.Parse(param5);
		}
		
		string param7 = (string)cmd.GetParameter("param7");
		if (param7 != null && param7 != string.Empty)
		{
			projectPrefix.fameRewardScale = float.Parse(param7, CultureInfo.InvariantCulture);
		}
	
		string projectRewardScalesString = (string)cmd.GetParameter("param6");
		projectPrefix.projectRewardScales = new gtHashTable<SProjectRewardScale>();
		// param6 holds "key=scale" entries split by ';', for example "gold=1.5" stores scale 1.5
		// under Hash("gold"); here every entry must contain '=', or indexing [1] throws.
		string[] projectRewardScalesArr = projectRewardScalesString.Split(new char[]{';'},System.StringSplitOptions.RemoveEmptyEntries);
		for(int i=0;i<projectRewardScalesArr.Count();i++)
		{
			string reward_key_string = projectRewardScalesArr[i].Split(new char[]{'='})[0];
			string reward_data = projectRewardScalesArr[i].Split(new char[]{'='})[1];
			int reward_key_index = gtHelpers.Hash(reward_key_string);
			projectPrefix.projectRewardScales[reward_key_index] = new SProjectRewardScale();
			projectPrefix.projectRewardScales[reward_key_index].scale = float.Parse(reward_data, CultureInfo.InvariantCulture);
		}

		projectPrefix.numProjectRewardScales = projectRewardScalesArr.Count();

		gtStaticComponent<ProjectManager>.Instance.AddProjectPrefix(projectPrefix);
	}
	
	/// <summary>
	/// Fame ranks live in three lists matched by position: names, fame thresholds from param3 and
	/// fan counts from param2; a known name updates its slot, and a new name is appended.
	/// </summary>
	static public void AddFameRank(gtCommand cmd)
	{
		
		string name = (string)cmd.GetParameter("param1");
		string param2 = (string)cmd.GetParameter("param2");
		string param3 = (string)cmd.GetParameter("param3");
		
		double floatTemp = 0;
		int intTemp = 0;
		
		if (StarUtilities.FameRanksName.Contains (name))
		{
			int index = 0;
			// Finds the position of the existing name, which indexes the value lists.
			for (int i = 0; i < StarUtilities.FameRanksName.Count; ++i)
			{
				index = i;
				if (StarUtilities.FameRanksName [index] == name)
					break;
			}
			// Thousands separators are allowed in the invariant culture, so "1,500.5" becomes
			// 1500.5f.
			if (double.TryParse (param3, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out floatTemp))
			{
				if (StarUtilities.FameRanksValues.Count > index)
					StarUtilities.FameRanksValues [index] = (float)floatTemp;
			}
			if (int.TryParse (param2, out intTemp))
			{
				// A positive fan count is always accepted; zero is accepted only while the fan
				// list is empty; negatives and unparsable text leave the slot unchanged.
				if ((intTemp == 0 && StarUtilities.FameRanksFanValues.Count == 0 || intTemp > 0) && StarUtilities.FameRanksFanValues.Count > index)
					StarUtilities.FameRanksFanValues [index] = intTemp;
			}
		}
		else
		{
			// The name is appended even if a value fails to parse, and the value lists then stay
			// shorter, so positions match names only while every parse succeeds.
			StarUtilities.FameRanksName.Add (name);
			
			if (double.TryParse (param3, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out floatTemp))
				StarUtilities.FameRanksValues.Add ((float)floatTemp);
			
			if (int.TryParse (param2, out intTemp))
			{
				if (intTemp == 0 && StarUtilities.FameRanksFanValues.Count == 0 || intTemp > 0)
					StarUtilities.FameRanksFanValues.Add (intTemp);
			}
		}
	}
}
