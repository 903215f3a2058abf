namespace pellaNo.Objects
{
	using pellaNo.GameSystems;

	/// <summary>
	/// A object specialized generic exception class that defines and overrides behiavour to meet the need of our system.
	/// It is an exception tied to a Project on the portal, containing the specific instance that casues the exception.
	/// </summary>
	public class gtProjectException : gtException
	{
		private ProjectInstance projectInstance;		/// <summary> The project that issues this exception. </summary>

		/// <summary>
		/// Instantiates the exeption with a given message and an error code, which is then logged.
		/// </summary>
		/// <param name="msg">This object's exception message.</param>
		/// <param name="errorC">Error code to log.</param>
		public gtProjectException(ProjectInstance instance, string msg, BlErrorCode errorC) : base(string.Format("{0}: {1}", errorC, msg))
		{
			this.projectInstance = instance;
			gtLogger.LogError("objects", errorC, string.Empty);
		}

		/// <summary>
		/// This is the script that has the erros.
		/// </summary>
		public ProjectInstance ProjectInstance
		{
			get { return this.projectInstance; }
			set { this.projectInstance = value; }
		}
	}
}
