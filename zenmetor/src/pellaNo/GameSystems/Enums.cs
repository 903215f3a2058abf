namespace pellaNo.GameSystems
{

	public enum EPlatform
	{
		Photoshoot,
		Modelling,
		Acting,
		Appearance,
		Special,
		Unknown
	}

	public enum EProjectGroupDisplayType
	{
		All,
		Sequential,
		Random,
		Count
	}

	/// <summary>
	/// The display type of a task group that is not shown. The importer gives no group this value.
	/// </summary>
	public static class TaskDisplayType
	{
		public const EProjectGroupDisplayType kTaskDisplayType_None = (EProjectGroupDisplayType)(-1);
	}
	
	public enum EProjectStage
	{
		None, 
		Pending, 
		Audition, 
		Working, 
		WaitForWorkingFinished, 
		WaitForOpening, 
		Rewards, 
		Count
	};

	public enum EProjectHelperNodeState
	{
		Vacant,
		Pending,
		Pending_InviteSent,
		Attending,
		Count
	}
	
	public enum EProjectTimeType
	{
		None,
		Minutes,
		HalfHours,
		Hours,
		Days,
		Count
	}; 

	public enum EProjectType
	{ 
		None, 
		Professional, 
		Date, 
		Starbeans, 
		VegasReview, 
		Count 
	};
}
