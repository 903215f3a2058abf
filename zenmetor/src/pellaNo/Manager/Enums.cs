/*
 * Defines the manager's enums for camera slots, goal states, task kinds and how a variable is
 * changed.
 */
using System;

namespace pellaNo.Manager
{
	public enum ECamera_Type
	{
		Hud,
		MiscCamera1,
		MiscCamera2,
		MiscCamera3,
		MiscCamera4,
		MiscCamera5,
		MiscCamera6,
		MasterScene,
		/// <summary>
		/// Count equals eight, the number of camera slots listed above it.
		/// </summary>
		Count
	}

	public enum GoalStatus
	{
		Incomplete,
		Complete,
		Failed,
		Hidden
	}

	public enum TaskTypes
	{
		Quest,
		Project
	}

	[Serializable]
	public enum VarChangeType
	{
		Set,
		Change,
		SetIfGreater
	}
}
