namespace pellaNo.Objects
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// A command object within the command buffer.
	/// A command has a name, along with a collection of parameters.
	/// name: String of the name of the command.
	/// parameter: A parameter pack.
	/// </summary>
	public class gtCommand : gtObject
	{
		private string name;
		private Dictionary<string, object> parameters;

		public string Name
		{
			get { return this.name; }
		}

		public Dictionary<string, object> Parameters
		{
			get { return this.parameters; }
		}

		public BlErrorCode Init(Dictionary<string, object> jsonCmd)
		{
			if(!jsonCmd.ContainsKey("cmd"))
			{
				return gtLogger.LogError("objects", BlErrorCode.kBadData, "A command does not have a \"cmd\" json node.");
			}
			this.name = (string)jsonCmd["cmd"];

			jsonCmd.Remove("cmd");
			this.parameters = new Dictionary<string, object>(jsonCmd);

			return BlErrorCode.kSuccess;
		}

		/// <summary>
		/// Given a key string for a parameter, it will search the parameter collection,
		/// and return the value shoved into an object variable.
		/// </summary>
		/// <param name="key">A string key to map the parameter.</param>
		/// <returns>The object which is returned in the parameter map.</returns>
		public object GetParameter(string key)
		{
			if(!this.parameters.ContainsKey(key))
				throw(new gtException("Cannot find parameter \"" + key + "\" in the command with name \"" + this.name + "\"", BlErrorCode.kParameterNotFound));

			return this.parameters[key];
		}
	}

}
