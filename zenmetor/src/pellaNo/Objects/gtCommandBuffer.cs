namespace pellaNo.Objects
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// A command buffer is a series of a named commands and object that must be executed in order.
	/// These commands are used for scripted events to more easily run various criteria.
	/// </summary>
	public class gtCommandBuffer : gtObject
	{
		public static int CommandBufferFileDataCode=  gtHelpers.FourCC('S','T','C','B');
		public static string CommandNameEnd = "end";
		public static string CommandNameReturn = "return";
		public static string CommandNameRun = "run";

		private const int maxParameterCount = 32;

		private List<gtCommand> commands;
		private int[] currCommand;
		private int currPCDepth;

		public gtCommandBuffer()
		{
			this.currCommand = new int[maxParameterCount];
			this.commands = new List<gtCommand>();
		}

		public static int MaxParameterCount { get { return maxParameterCount; } }

		public BlErrorCode Init(List<object> jsonCmds)
		{
			this.currCommand[0] = 0;

			for(int i = 0; i < jsonCmds.Count; ++i)
			{
				gtCommand cmd = new gtCommand();
				BlErrorCode err = cmd.Init((Dictionary<string, object>)jsonCmds[i]);
				if(err != BlErrorCode.kSuccess)
					return err;

				this.commands.Add(cmd);
			}
			return BlErrorCode.kSuccess;
		}

		/// <summary>
		/// Clears the command buffer back to its beginning state.
		/// </summary>
		public void Clear()
		{
			this.commands.Clear();
			Array.Clear(this.currCommand, 0, this.currCommand.Length);
			this.currPCDepth = 0;
		}

		/// <summary>
		/// Checks if a command with the given name is present in this buffer.
		/// </summary>
		/// <param name="name">The name of a command to check for in the buffer.</param>
		/// <returns>True if a command is found, false otherwise.</returns>
		public bool HasCommand(string name)
		{
			for(int i = 0; i < this.commands.Count; ++i)
				if(this.commands[i].Name == name)
					return true;

			return false;
		}

		/// <summary>
		/// Gets the active command from this command buffer, which is a pseudo program counter.
		/// </summary>
		/// <returns>The active command, if null this buffer really has no more commands.</returns>
		public gtCommand GetActiveCommand()
		{
			if(this.currPCDepth >= maxParameterCount || this.currPCDepth < 0)
				return null;

			if(this.currCommand[this.currPCDepth] >= this.commands.Count)
				return null;

			return this.commands[this.currCommand[this.currPCDepth]];
		}

		/// <summary>
		/// Will move the pseudo program counter to point to the next command in this buffer.
		/// This is required to properly iterate the command buffer.
		/// </summary>
		public void MoveToNextCommand()
		{
			this.currCommand[this.currPCDepth]++;
		}

		/// <summary>
		/// Will move the command buffer to point to the given index.
		/// This is done so that loops/conditional can be done.
		/// This is also hijacked for event commands since we have two buffers that we have to be executing.
		/// </summary>
		/// <param name="cmdIndex">The index to jump the command buffer pointer to.</param>
		public void JumpTo(int cmdIndex)
		{
			this.currPCDepth++;
			this.currCommand[this.currPCDepth] = cmdIndex;
		}

		public void LeaveJump()
		{
			this.currPCDepth--;
		}
	}
}
