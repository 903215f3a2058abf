/*
 * Holds an error code and description, printed together on one line by ToString.
 */
namespace PlayHaven
{
	public class Error
	{
		public int code;
		public string description = string.Empty;

		public override string ToString()
		{
			return string.Concat(new object[] { "code: ", code, ", description: ", description });
		}
	}
}
