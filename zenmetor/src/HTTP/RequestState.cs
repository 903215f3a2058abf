/*
 * Enumerates the progress states of an HTTP request: Waiting, Reading, Done.
 */
namespace HTTP
{
	public enum RequestState
	{
		Waiting,
		Reading,
		Done,
	}
}
