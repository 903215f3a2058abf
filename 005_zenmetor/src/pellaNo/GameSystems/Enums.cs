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
	
	public enum EProjectStage
	{
		None, 
		Pending, 
		Audition, 
		Working, 
		WaitForWorkingFinished, 
		WaitForOpening, 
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
