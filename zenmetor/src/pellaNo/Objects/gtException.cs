namespace pellaNo.Objects
{
	using System;

	/// <summary>
	/// A object specialized generic exception class that defines and overrides behiavour to meet the need of our system.
	/// </summary>
	public class gtException : Exception
	{
		/// <summary>
		/// Instantiates the exeption with a given message.
		/// </summary>
		/// <param name="msg">This object's exception message.</param>
		public gtException(string msg) : base(msg)
		{
		}

		/// <summary>
		/// Instantiates the exeption with a given message and an error code, which is then logged.
		/// </summary>
		/// <param name="msg">This object's exception message.</param>
		/// <param name="errorC">Error code to log.</param>
		public gtException(string msg, BlErrorCode errorC) : base(string.Format("{0}, {1}", msg, errorC))
		{
			gtLogger.LogError("objects", errorC, string.Empty);
		}

		/// <summary>
		/// Instantiates the exeption with a given message and and an inner exception.
		/// </summary>
		/// <param name="msg">This object's exception message.</param>
		/// <param name="inner">An exception to wrap.</param>
		public gtException(string msg, Exception inner) : base(msg, inner)
		{
		}
	}

	/***********************************************
	/// Tween Exception Objects 
	***********************************************/


	/// <summary>
	/// A object specialized generic exception class for exceptions that occur when handling tweens.
	/// </summary>
	public class gtTweenException : gtException
	{
		/// <summary>
		/// Instantiates the exeption with a given message and an error code, which is then logged.
		/// </summary>
		/// <param name="msg">This object's exception message.</param>
		/// <param name="errorC">Error code to log.</param>
		public gtTweenException(string msg, BlErrorCode errorC) : base(string.Format("{0}: {1}", errorC, msg))
		{
			gtLogger.LogError("objects", errorC, string.Empty);
		}
	}
}
